/*
 * Runs a product search in code: GetProdFindTable loads the user's search settings through
 * SetEnvironment, tries a barcode lookup with GetProdByBarCode when the parameters ask for one,
 * and otherwise, or when that lookup settles nothing, runs the general text search in
 * RefreshSheet. Both queries start from GetSqlSelect, which joins the product master to its detail
 * rows for the office in m_iOcode and to the category table. All state is held in static fields
 * that each GetProdFindTable call resets and rebuilds. m_ReturnYn ends true when the search is
 * settled, either on one chosen row or because the user declined to add a new product.
 * FindBarCodeText applies the saved barcode match rule to strings in memory.
 */
using MjLib;
using MjWpfForms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace TorreVex.BaseClasses
{
    public static class ModProdFind
    {
        /// <summary>
        /// Parameters of the current search, replaced by SetEnvironment on every GetProdFindTable
        /// call and also by GetSqlSelect whenever that is called with parameters.
        /// </summary>
        private static ProductFindWindow.Params m_parms;
        /// <summary>
        /// Built fresh by SetEnvironment for each search; it holds the searchable columns and
        /// supplies SelCount and the text WHERE fragment used by RefreshSheet.
        /// </summary>
        private static FindSetupWindow m_FindSetupWindow;
        /// <summary>
        /// User configuration for this search, read for the space-ignoring option and handed to the
        /// row-limit box.
        /// </summary>
        private static IConfigManager m_cfgForm;
        /// <summary>
        /// Created in code and never placed on screen; only its checked state and number decide
        /// whether the SQL is wrapped by MakeSqlLimit.
        /// </summary>
        private static UserControls.SearchLimitBox searchLimitBox;
        /// <summary>
        /// Result handed back by GetProdFindTable: a one-row clone when a single product is
        /// settled, otherwise the whole query result.
        /// </summary>
        private static DataTable m_ReturnTable = null;
        private static Boolean m_bSetUseYn = false;
        private static Boolean m_bBoxUseYn = false;

        private static Boolean m_bCustProdView = false;            //거래처별지정상품만검색
        private static Boolean m_bCustPCategoryView = false;       //거래처별지정상품소분류만검색
        private static Boolean m_bOfficeProdView = false;          //지점별지정상품만검색
        private static Boolean m_bOfficePCategoryView = false;     //지점별지정상품소분류만검색
        /// <summary>
        /// Office whose product_d rows the join keeps: the parameters' Ocode when positive, else
        /// the login user's office, and overridable through GetSqlSelect.
        /// </summary>
        private static int m_iOcode = 0;

        public static Boolean m_ReturnYn = false;                   // 상품을 찾아서 리턴했는지 여부, 선택된 데이터는 임시로 m_ReturnTable에 저장된다.
        public static Boolean m_SelectEmptyYn = false;              // 빈상품을 찾아서 리턴했는지 여부, 선택된 데이터는 임시로 m_SelectEmptyReturnTable에 저장된다.
        public static DataTable m_SelectEmptyReturnTable = null;    // 빈상품을 리턴할 데이터 테이블

        private static DataTable m_dtStoreHouses;
        private static Boolean m_bStoreHouses = false;             // 창고 컬럼 사용 여부  (계산할 때 건당 423ms 정도 빨라짐)
        private static DataTable m_dtMutilPrice;
        private static Boolean m_bMutilPrice = false;             // 다중단가 컬럼 사용 여부  (계산할 때 건당 150ms 정도 빨라짐)
      

        private static Boolean m_bPOS_YN = false;                  // 물품 POS연동


        // 외부 호출 함수
        public static DataTable GetProdFindTable(Object _parms)
        {
            // Clears the previous search's outcome, because every field here is static and keeps
            // its value between calls.
            m_ReturnTable = null;
            m_ReturnYn = false;
            m_SelectEmptyYn = false;

            // Has to run first, since it creates the setup window, the limit box and m_parms that
            // every later step reads.
            SetEnvironment(_parms);

            //바코드 검색
            if (m_parms.IsGetByBarCode == true && m_parms.FindText.Trim() != String.Empty)
            {
                // When this settles on one row it sets m_ReturnYn, which makes RefreshSheet return
                // at once; otherwise the text search below runs as usual.
                GetProdByBarCode();
            }
            RefreshSheet();

            // Only a search with text, no rows and add-new permission reaches the prompt; a
            // settled barcode pick has one row and never gets here.
            if (m_parms.FindText != String.Empty && m_ReturnTable != null && m_ReturnTable.Rows.Count == 0 && m_parms.IsAllowProdAddNew == true)
            {
                // Yes asks the caller to open the new-product entry; No and Cancel both end the
                // search with m_ReturnYn set and an empty table.
                if (MsgBox.ShowYesNoCancel(String.Format(Properties.Resources.Str03664 + "\n\n" + Properties.Resources.Str03701, m_parms.FindText, Properties.Resources.Str01433), Properties.Resources.Str03703, 1) == MessageBoxResult.Yes)  //Str03664:검색조건에 맞는 상품이 없습니다 | Str03701:물품을 새로 등록하겠습니다. | Str01433:신규손님 | Str03703:물품검색
                {
                    m_parms.m_FindResultReturn = FindWindowParamsBase.FindResult.SHOW_ADDNEW;
                }
                else
                {
                    m_ReturnYn = true; // 검색종료
                }
                // Set on both branches, so the caller knows the empty result was already answered
                // through the prompt.
                m_parms.m_FindResultReturnYn = true;
            }
            // The setup window made for this search is never shown; closed, it does not stay among
            // the application's windows.
            m_FindSetupWindow.Close();
            return m_ReturnTable;
        }

        /// <summary>
        /// Loads the reserved product whose code is 1, which the normal searches exclude with
        /// a.code &lt;&gt; 1, for the parameters' office or else the login user's office. Its first
        /// row becomes a placeholder named after the search text with quantity 1 in
        /// m_SelectEmptyReturnTable; when the office has no such row a message box is shown and
        /// false is returned.
        /// </summary>
        static private Boolean DataSelectEmpty()
        {
            String strSql = String.Empty;

            // Adds constant qty and jqty columns, an empty maker_code_name and lastyn '0', so the
            // row carries those columns even though the tables hold no such values.
            strSql = "SELECT  a.*, b.*, c.* , d.comp_name as cust_buy_name, 0 as qty, ";
            strSql += " 0 as jqty, ";
            strSql += " h.name as tax_name, '' as maker_code_name, '0' as lastyn FROM product_m as a";
            strSql += " INNER JOIN product_d as b ON a.code = b.pcode ";
            strSql += " INNER JOIN product_category as c on a.catecode = c.code ";
            // The tax name comes from code_dictionary category 4 matched on tax_yn; GMod supplies
            // the table name and an extra condition on alias h.
            strSql += " INNER JOIN " + GMod.GetTransTable("code_dictionary") + " as h on a.tax_yn = h.code and h.cate_code = 4" + GMod.GetTransWhr("h");
            // A left join keeps the row even when no buying customer is linked; cust_buy_name is
            // then null.
            strSql += " LEFT JOIN customers as d on b.cust_buy_code_d = d.code ";

            String strWhere = String.Empty;

            strWhere += " WHERE a.code = 1";
            if (m_parms.Ocode > 0)
            {
                strWhere += " AND b.ocode = " + m_parms.Ocode.ToString();
            }
            else
            {
                strWhere += " AND b.ocode = " + GVar.LoginUser.OfficeCode.ToString();
            }

            m_SelectEmptyReturnTable = GVar.Db.GetDataTable(strSql + strWhere);

            if (m_SelectEmptyReturnTable.Rows.Count == 0)
            {
                MessageBox.Show(Properties.Resources.Str03671, Properties.Resources.Str01055);
                return false;
            }
            else
            {
                // Only the first row is turned into the placeholder if more than one detail row
                // matches.
                DataRow newRow = m_SelectEmptyReturnTable.Rows[0];

                newRow["qty"] = 1;
                newRow["name"] = m_parms.FindText.ToString();
                // AcceptChanges makes the edited values the row's unmodified state, so the table
                // reports no pending changes.
                m_SelectEmptyReturnTable.AcceptChanges();
            }

            return true;
        }

        /// <summary>
        /// Prepares one search: reads the user's find configuration and feature switches, builds
        /// the row-limit box, takes the parameters, resolves the office and registers the
        /// searchable columns with their default match operators.
        /// </summary>
        static private void SetEnvironment(object _parms)
        {

            // Find setup
            m_cfgForm = GMod.GetUserConfig("ProductFindWindow", 1);
            // The setup window's own settings are stored under this form's configuration ID
            // followed by _FindSetup.
            m_FindSetupWindow = new FindSetupWindow(GVar.Db.DataBaseKind, GMod.GetUserConfig(m_cfgForm.GetID() + "_FindSetup", 1));

            m_bSetUseYn = GVar.ConfigDB.AddonProductSet;
            m_bBoxUseYn = GVar.ConfigDB.AddonBoxManage2;
            // Boolean.Parse throws FormatException for any stored value other than a true or false
            // string.
            m_bCustProdView = Boolean.Parse(GVar.ConfigDB.GetValue("거래처별지정상품만검색", "False"));
            m_bCustPCategoryView = Boolean.Parse(GVar.ConfigDB.GetValue("거래처별지정상품소분류만검색", "False"));
            m_bOfficeProdView = Boolean.Parse(GVar.ConfigDB.GetValue("지점별지정상품만검색", "False"));
            m_bOfficePCategoryView = Boolean.Parse(GVar.ConfigDB.GetValue("지점별지정상품소분류만검색", "False"));
            m_bStoreHouses = Boolean.Parse(GVar.ConfigPC.GetValue("상품검색시창고별재고", "False"));
            m_bMutilPrice = Boolean.Parse(GVar.ConfigPC.GetValue("상품검색시다중단가검색", "False"));


            //콤퍼넌트 생성하기
            searchLimitBox = new UserControls.SearchLimitBox();
            searchLimitBox.Name = "searchLimitBox";
            searchLimitBox.Setting(m_cfgForm);


            // A null argument gets parameters built from an empty string; any object that is not
            // ProductFindWindow.Params makes the cast below throw InvalidCastException.
            if (_parms == null)
            {
                m_parms = new ProductFindWindow.Params("");
            }
            else
            {
                m_parms = (ProductFindWindow.Params)_parms;
            }

            if (m_parms.Ocode > 0)
            {
                m_iOcode = m_parms.Ocode;
            }
            else
            {
                m_iOcode = GVar.LoginUser.OfficeCode;
            }


            // Code and barcode match from the start of the value, name and remarks anywhere in it.
            m_FindSetupWindow.AddA("a.code1", Properties.Resources.Str00081, FindSetupWindow.OperatorType.SameStartText, true);     // 코드
            m_FindSetupWindow.AddA("a.name", Properties.Resources.Str00086, FindSetupWindow.OperatorType.ContainsText, true);    // 성명
            m_FindSetupWindow.AddA("a.remarks", Properties.Resources.Str00126, FindSetupWindow.OperatorType.ContainsText, true);
            m_FindSetupWindow.AddA("a.bcode", Properties.Resources.Str02921, FindSetupWindow.OperatorType.SameStartText, true);
            // Five user-defined columns follow, each labelled with its configured name or, when
            // none is set, with the default label followed by its number, such as the default
            // label plus 3 for a.user_define3.
            for (int i = 1; i <= 5; i++)
            {
                string str1 = GVar.ConfigDB.GetValue("상품추가항목명칭_" + i.ToString(), "");
                if (str1 != String.Empty) m_FindSetupWindow.AddA("a.user_define" + i.ToString(), str1, FindSetupWindow.OperatorType.SameStartText, true);
                else m_FindSetupWindow.AddA("a.user_define" + i.ToString(), Properties.Resources.Str01794 + i.ToString(), FindSetupWindow.OperatorType.SameStartText, true);        // 사용자정의
            }

            // Runs only after every column has been registered.
            m_FindSetupWindow.LoadRecentSetting();
        }

        /// <summary>
        /// Looks up products whose barcode matches the trimmed search text under the rule saved for
        /// a.bcode, and settles the search when exactly one row matches or the user picks one by
        /// number. On success m_ReturnTable holds a one-row clone and m_ReturnYn is true; with no
        /// match, an unparsable or out-of-range answer, or the list prompt switched off, nothing is
        /// set and RefreshSheet runs the normal search.
        /// </summary>
        static private void GetProdByBarCode()
        {
            String strSql;
            String strWhere = String.Empty;

            Boolean bGoReturn = false;
            int selIndex = 0;
            DataTable dt = null;

            // Every condition starts with " AND", so conditions can be appended in any order; the
            // first four characters are cut off before WHERE is added.
            strWhere += " AND a.code <> 1";
            if (m_parms.IsShowHiddenData == false)
            {
                strWhere += " AND a.hidden = 0";
            }
            strSql = GetSqlSelect();


            // No barcode condition is added when no field is selected in the setup window.
            if (m_parms.FindText.Trim() != String.Empty && m_FindSetupWindow.SelCount() > 0)
            {
                List<String> findMySql = new List<String>();
                findMySql.Add("a.bcode");
                List<String> findMySql2 = new List<String>();

                for (int i = 0; i < findMySql.Count; i++)
                {
                    // A missing _findsel entry counts as selected, so only a stored value other
                    // than True drops the barcode field.
                    String sel = GMod.GetUserConfig("ProductFindWindow_FindSetup", 1).GetValue(findMySql[i] + "_findsel", "");
                    if (String.IsNullOrEmpty(sel) || sel.Equals("True"))
                    {
                        findMySql2.Add(findMySql[i]);
                    }
                }
                if (findMySql2.Count > 0)
                {
                    strWhere += " AND (";
                    for (int i = 0; i < findMySql2.Count; i++)
                    {
                        if (i > 0)
                        {
                            strWhere += " OR ";
                        }
                        strWhere += findMySql2[i];
                        // Empty and "=" give equality; "*s*", "s*" and "*s" give contains,
                        // starts-with and ends-with LIKE patterns, so s* with text 880 gives
                        // a.bcode LIKE '880%'. The text goes through CnvSQLData before it is
                        // quoted.
                        String op = GMod.GetUserConfig("ProductFindWindow_FindSetup", 1).GetValue(findMySql2[i] + "_findop", "");
                        if (String.IsNullOrEmpty(op))
                        {
                            strWhere += String.Format(" = '{0}'", GMod.CnvSQLData(m_parms.FindText.Trim()));
                        }
                        else if (op.Equals("*s*"))
                        {
                            strWhere += String.Format(" LIKE '%{0}%'", GMod.CnvSQLData(m_parms.FindText.Trim()));
                        }
                        else if (op.Equals("s*"))
                        {
                            strWhere += String.Format(" LIKE '{0}%'", GMod.CnvSQLData(m_parms.FindText.Trim()));
                        }
                        else if (op.Equals("*s"))
                        {
                            strWhere += String.Format(" LIKE '%{0}'", GMod.CnvSQLData(m_parms.FindText.Trim()));
                        }
                        else if (op.Equals("="))
                        {
                            strWhere += String.Format(" = '{0}'", GMod.CnvSQLData(m_parms.FindText.Trim()));
                        }
                    }
                    strWhere += ")";
                }
                else
                {
                    // With the barcode field switched off, an exact match on a.bcode is used
                    // instead.
                    strWhere += " AND a.bcode = '" + GMod.CnvSQLData(m_parms.FindText.Trim()) + "'";
                }
            }

            if (!String.IsNullOrEmpty(strWhere))
            {
                // Substring(4) drops the leading " AND", so " AND a.code <> 1 AND a.hidden = 0"
                // becomes " WHERE a.code <> 1 AND a.hidden = 0". strWhere always begins with the
                // code 1 exclusion, so a WHERE is always added.
                strSql = strSql + " WHERE" + strWhere.Substring(4);
            }

            //정렬
            strSql += " ORDER BY a.code";
            if (searchLimitBox != null && searchLimitBox.IsChecked == true)
            {
                // MakeSqlLimit limits the ordered query to the count from the limit box.
                strSql = GVar.Db.MakeSqlLimit(strSql, searchLimitBox.GetIntValue());
            }

            if (dt != null)
            {
                dt.Dispose();
            }

            dt = GVar.Db.GetDataTable(strSql);

            if (dt != null)
            {
                DataColumn dcJoqty = new DataColumn("qty", typeof(Double));
                dcJoqty.DefaultValue = 0;
                // qty is added after the query with default 0; a row picked here keeps qty 0,
                // unlike the single hit in RefreshSheet, which is set to 1.
                dt.Columns.Add(dcJoqty);
            }


            // Keyed on pdcode, one per product_d row (volumes of one title share code), so that Rows.Find can fetch the chosen row.
            GVar.Db.CreateTablePrimaryKey(dt, new String[] { "pdcode" });

            // Several matches are listed as "n. (code1) name" in query order, so the number typed
            // maps to row n-1.
            if (dt.Rows.Count > 1)
            {
                // 여러개
                var msg = String.Format(Properties.Resources.Str03704, m_parms.FindText) + "\n\n"; // 바코드를 가진 상품이 2개 이상 있습니다.\n 원하시는 상품의 번호를 입력해주십시오.
                msg += "------------------------------------------\n";
                msg += Properties.Resources.Str03707 + "\n"; // 검색목록
                msg += "------------------------------------------\n";

                int index = 1;
                foreach (DataRow item in dt.Rows)
                {
                    var code = item["name"].ToString();

                    msg += index.ToString() + ". (" + item["code1"].ToString() + ") " + code + "\n";
                    index++;
                }

                String result = "";
                // With this PC option on, result stays empty, TryParse fails and the full search
                // result is returned instead.
                if (GVar.ConfigPC.GetValue("동일바코드상품검색창", "False") == "True") //동일바코드 상품검색창 환경설정옵션을 True주면 해당 창이 팝업되지 않고, 바로 상품검색창이 뜬다.
                {
                    result = "";
                }
                else
                {
                    result = InputBox.Show(System.Windows.Application.Current.MainWindow,msg);
                }
                                
                int numResult = 0;
                bGoReturn = int.TryParse(result, out numResult);

                if (bGoReturn == true)
                {
                    // Typing 2 gives selIndex 1; typing 0 or a number past the list gives an index
                    // the range check below rejects.
                    selIndex = numResult - 1;
                }
            }


            if (dt.Rows.Count == 1 || bGoReturn == true)
            {
                // An out-of-range pick leaves m_ReturnYn false, so RefreshSheet still runs.
                if (selIndex < 0 || selIndex >= dt.Rows.Count) { return; }

                dt.AcceptChanges();

                String pkey = dt.Rows[selIndex]["pdcode"].ToString();
                int iQty = int.Parse(dt.Rows[selIndex]["qty"].ToString());

                // Clone copies the schema and key but no rows; ImportRow then copies the chosen
                // row found by its key.
                m_ReturnTable = dt.Clone();
                m_ReturnTable.ImportRow(dt.Rows.Find(pkey));

                m_ReturnYn = true;
            }

        }


        /// <summary>
        /// Runs the general text search unless a barcode pick already settled it. The WHERE
        /// excludes code 1, excludes hidden products unless hidden data is asked for, and adds the
        /// setup window's condition for the search text when any field is selected; rows are sorted
        /// by code1 then name and optionally limited.
        /// </summary>
        static private void RefreshSheet()
        {
            if (m_ReturnYn == true)
            {
                // 이미 리턴 결정난 경우
                return;
            }


            String strSql;
            String strWhere = String.Empty;
            DataTable dt = null;

            //상품검색창에서 보류,사용안함 체크박스 체크하지 않으면 전체 항목을 보여줌.
            strWhere += " AND a.code <> 1";
            if (m_parms.IsShowHiddenData == false)
            {
                strWhere += " AND a.hidden = 0";
            }
            //상품검색창에서 검색할 때, 공란을 모두 무시하고 검색 가능하게 옵션 추가
            Boolean blnSpaceCut = Boolean.Parse(m_cfgForm.GetValue("상품검색시공백무시", "False"));

            strSql = GetSqlSelect();
            // The text is not trimmed here, so a search of only spaces still builds a condition,
            // unlike the barcode path, which trims.
            if (m_parms.FindText != String.Empty && m_FindSetupWindow.SelCount() > 0)
            {
                strWhere = strWhere + " AND (" + m_FindSetupWindow.GetSQL(m_parms.FindText, blnSpaceCut, GVar.ConfigDB.OptSearchSpaceCut) + ")";
            }



            if (!String.IsNullOrEmpty(strWhere))
            {
                strSql = strSql + " WHERE" + strWhere.Substring(4);
            }


            //정렬
            strSql += " ORDER BY a.code1, a.name ";

            if (searchLimitBox != null && searchLimitBox.IsChecked == true)
            {
                strSql = GVar.Db.MakeSqlLimit(strSql, searchLimitBox.GetIntValue());
            }

            if (dt != null)
            {
                dt.Dispose();
            }
            dt = GVar.Db.GetDataTable(strSql);

            if (dt != null)
            {
                DataColumn dcqty = new DataColumn("qty", typeof(Double));
                dcqty.DefaultValue = 0;
                dt.Columns.Add(dcqty);
            }

            GVar.Db.CreateTablePrimaryKey(dt, new String[] { "pdcode" });

            // 1개만 나온 경우 바로 리턴
            if (dt.Rows.Count == 1 && !Boolean.Parse(GVar.ConfigPC.GetValue("상품검색시1건활성화", "False")))
            {
                dt.Rows[0]["qty"] = 1;
                dt.AcceptChanges();

                String pkey = dt.Rows[0]["pdcode"].ToString();
                int iQty = int.Parse(dt.Rows[0]["qty"].ToString());

                m_ReturnTable = dt.Clone();
                m_ReturnTable.ImportRow(dt.Rows.Find(pkey));

                m_ReturnYn = true;
            }
            else
            {
                m_ReturnTable = dt;
            }
        }

        /// <summary>
        /// Sets the four customer and office restriction flags; the next GetProdFindTable call
        /// reloads them from the database configuration, so values set here last only until then.
        /// </summary>
        public static void SetEnvironment(Boolean bCustProdView,
                                          Boolean bCustPCategoryView,
                                          Boolean bOfficePCategoryView,
                                          Boolean bOfficeProdView)
        {
            m_bCustProdView = bCustProdView;
            m_bCustPCategoryView = bCustPCategoryView;
            m_bOfficePCategoryView = bOfficePCategoryView;
            m_bOfficeProdView = bOfficeProdView;
        }

        /// <summary>
        /// Builds the shared SELECT and joins without a WHERE; callers append their own conditions.
        /// Non-null parameters and an ocode other than -1 are stored into the static fields, so
        /// they also steer later queries built here. Products with no product_d row for office
        /// m_iOcode never appear.
        /// </summary>
        public static String GetSqlSelect(ProductFindWindow.Params _parms = null, int ocode = -1, Boolean bStockHide = false)
        {
            if (_parms != null)
            {
                m_parms = _parms;
            }

            if (ocode != -1)
            {
                m_iOcode = ocode;
            }

            String strSql = String.Empty;

            strSql = "SELECT *";
            strSql += " FROM product_m as a";
            strSql += " INNER JOIN product_d as b ON a.code = b.pcode AND b.ocode = " + m_iOcode;
            strSql += " INNER JOIN product_category as c on b.catecode = c.code";

            return strSql;
        }

        /// <summary>
        /// Tells whether barcode value target matches search text data under the operator saved for
        /// a.bcode. position indexes a one-entry list, so only 0 is valid. A null or empty target
        /// never matches, and any operator other than the three patterns, an empty one included,
        /// means exact equality.
        /// </summary>
        public static bool FindBarCodeText(String target, int position, String data)
        {
            List<String> findMySql2 = new List<String>();
            findMySql2.Add("bcode");

            if (String.IsNullOrEmpty(target) == false)
            {
                int length = 0;
                int readLength = 0;

                String op = GMod.GetUserConfig("ProductFindWindow_FindSetup", 1).GetValue("a." + findMySql2[position] + "_findop", "");
                if (op.Equals("*s*"))
                {
                    //앞240자-뒤240자 대상
                    if (target.Contains(data) == true)
                    {
                        return true;
                    }
                }
                else if (op.Equals("s*"))
                {
                    //바코드(bcode) 60자, 문자열 대상
                    if (target.Length < data.Length)
                    {
                        readLength = target.Length;
                    }
                    else
                    {
                        readLength = data.Length;
                    }
                    if (target.Substring(0, readLength).Contains(data) == true)
                    {
                        return true;
                    }
                }
                else if (op.Equals("*s"))
                {
                    //앞240자-뒤240자 대상
                    length = target.Length - data.Length;
                    if (length < 0)
                    {
                        length = 0;
                    }
                    if (target.Length < data.Length)
                    {
                        readLength = target.Length;
                    }
                    else
                    {
                        readLength = data.Length;
                    }
                    if (target.Substring(length, readLength).Contains(data) == true)
                    {
                        return true;
                    }
                }
                else
                {
                    //바코드(bcode), 정확히 일치하는 경우: = 찾기
                    if (target.Equals(data) == true)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
