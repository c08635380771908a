/*
 * Runs a product search in code where every result row is one product_status row: GetSqlSelect
 * joins the title master, its detail row for one office, the status row holding the barcode and
 * rent columns, and two category levels. GetProdFindTable loads settings in SetEnvironment, tries
 * GetProdByBarCode on s.bcode when the parameters ask for it, then RefreshSheet runs the text
 * search unless a row was already settled. Result rows are keyed on pscode. Static fields carry
 * the parameters and outcome between these steps and are reset on every GetProdFindTable call, so
 * m_ReturnYn and m_ReturnTable describe only the latest search.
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
    public static class ModProdFindAll
    {
        /// <summary>
        /// Parameters of the current search, replaced by SetEnvironment on every GetProdFindTable
        /// call and also by GetSqlSelect whenever that is called with parameters.
        /// </summary>
        private static ProductAllFindWindow.Params m_parms;
        /// <summary>
        /// Built fresh for each search; it holds the searchable columns, including d.remarks and
        /// s.bcode, and supplies SelCount and the text WHERE fragment.
        /// </summary>
        private static FindSetupWindow m_FindSetupWindow;
        /// <summary>
        /// User configuration read for the space-ignoring option and handed to the row-limit box.
        /// </summary>
        private static IConfigManager m_cfgForm;
        /// <summary>
        /// Created in code and never shown; its checked state and number decide whether
        /// MakeSqlLimit wraps the query.
        /// </summary>
        private static UserControls.SearchLimitBox searchLimitBox;
        /// <summary>
        /// Result of GetProdFindTable: a one-row clone when one status row is settled, otherwise
        /// the whole query result.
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
            // Clears the previous search's outcome, since these static fields survive between
            // calls.
            m_ReturnTable = null;
            m_ReturnYn = false;
            m_SelectEmptyYn = false;

            // Must come first, because it creates the setup window, limit box and m_parms used by
            // every later step.
            SetEnvironment(_parms);

            //바코드 검색
            if (m_parms.IsGetByBarCode == true && m_parms.FindText.Trim() != String.Empty)
            {
                // A settled barcode pick sets m_ReturnYn, and RefreshSheet then returns without
                // querying.
                GetProdByBarCode();
            }
            // Also runs after a failed or cancelled barcode pick, so the user gets the ordinary
            // search result instead.
            RefreshSheet();

            // The prompt appears only for a search with text, no rows and add-new permission.
            if (m_parms.FindText != String.Empty && m_ReturnTable != null && m_ReturnTable.Rows.Count == 0 && m_parms.IsAllowProdAddNew == true)
            {
                // Yes asks the caller to open new-product entry; No and Cancel end the search with
                // m_ReturnYn set and an empty table.
                if (MsgBox.ShowYesNoCancel(String.Format(Properties.Resources.Str03664 + "\n\n" + Properties.Resources.Str03701, m_parms.FindText, Properties.Resources.Str01433), Properties.Resources.Str03703, 1) == MessageBoxResult.Yes)  //Str03664:검색조건에 맞는 상품이 없습니다 | Str03701:물품을 새로 등록하겠습니다. | Str01433:신규손님 | Str03703:물품검색
                {
                    m_parms.m_FindResultReturn = FindWindowParamsBase.FindResult.SHOW_ADDNEW;
                }
                else
                {
                    m_ReturnYn = true; // 검색종료
                }
                // Set on both branches so the caller knows the empty result has been answered.
                m_parms.m_FindResultReturnYn = true;
            }
            // The setup window made for this search is never shown; closed, it does not stay among
            // the application's windows.
            m_FindSetupWindow.Close();
            return m_ReturnTable;
        }

        /// <summary>
        /// Loads the reserved product with code 1, which the searches exclude, for the parameters'
        /// office or else the login user's office, and turns its first row into a placeholder named
        /// after the search text with qty 1, stored in m_SelectEmptyReturnTable. When the office
        /// has no such row, a message box is shown and false is returned.
        /// </summary>
        static private Boolean DataSelectEmpty()
        {
            String strSql = String.Empty;

            // Constant qty, jqty, maker_code_name and lastyn columns give the placeholder those
            // columns regardless of table contents.
            strSql = "SELECT  a.*, b.*, c.* , d.comp_name as cust_buy_name, 0 as qty, ";
            strSql += " 0 as jqty, ";
            strSql += " h.name as tax_name, '' as maker_code_name, '0' as lastyn FROM product_m as a";
            strSql += " INNER JOIN product_d as b ON a.code = b.pcode ";
            strSql += " INNER JOIN product_category as c on a.catecode = c.code ";
            // Tax name is taken from code_dictionary category 4 matched on tax_yn, with table name
            // and extra condition supplied by GMod.
            strSql += " INNER JOIN " + GMod.GetTransTable("code_dictionary") + " as h on a.tax_yn = h.code and h.cate_code = 4" + GMod.GetTransWhr("h");
            // The left join keeps the row when no buying customer is linked, leaving cust_buy_name
            // null.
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
                DataRow newRow = m_SelectEmptyReturnTable.Rows[0];

                newRow["qty"] = 1;
                newRow["name"] = m_parms.FindText.ToString();
                // AcceptChanges leaves the edited row marked unchanged, so the table holds no
                // pending changes.
                m_SelectEmptyReturnTable.AcceptChanges();
            }

            return true;
        }

        /// <summary>
        /// Prepares one search: reads the user's find configuration and feature switches, builds
        /// the limit box, takes the parameters, resolves the office and registers the searchable
        /// columns on the detail and status aliases used by GetSqlSelect.
        /// </summary>
        static private void SetEnvironment(object _parms)
        {

            // Find setup
            m_cfgForm = GMod.GetUserConfig("ProductAllFindWindow", 1);
            // Setup settings are stored under this form's configuration ID plus _FindSetup, which
            // is the ProductAllFindWindow_FindSetup key read directly elsewhere here.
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


            // A null argument gets parameters built from an empty string; any other type than
            // ProductAllFindWindow.Params makes the cast throw InvalidCastException.
            if (_parms == null)
            {
                m_parms = new ProductAllFindWindow.Params("");
            }
            else
            {
                m_parms = (ProductAllFindWindow.Params)_parms;
            }

            if (m_parms.Ocode > 0)
            {
                m_iOcode = m_parms.Ocode;
            }
            else
            {
                m_iOcode = GVar.LoginUser.OfficeCode;
            }


            // Title code and name come from the master a, remarks from detail d, and the barcode
            // from status s.
            m_FindSetupWindow.AddA("a.code1", Properties.Resources.Str00081, FindSetupWindow.OperatorType.SameStartText, true);     // 코드
            m_FindSetupWindow.AddA("a.name", Properties.Resources.Str00086, FindSetupWindow.OperatorType.ContainsText, true);    // 성명
            m_FindSetupWindow.AddA("d.remarks", Properties.Resources.Str00126, FindSetupWindow.OperatorType.ContainsText, true);
            m_FindSetupWindow.AddA("s.bcode", Properties.Resources.Str02921, FindSetupWindow.OperatorType.SameStartText, true);
            // Each of the five user-defined columns on d gets its configured name or, when none is
            // set, the default label followed by its number.
            for (int i = 1; i <= 5; i++)
            {
                string str1 = GVar.ConfigDB.GetValue("상품추가항목명칭_" + i.ToString(), "");
                if (str1 != String.Empty) m_FindSetupWindow.AddA("d.user_define" + i.ToString(), str1, FindSetupWindow.OperatorType.SameStartText, true);
                else m_FindSetupWindow.AddA("d.user_define" + i.ToString(), Properties.Resources.Str01794 + i.ToString(), FindSetupWindow.OperatorType.SameStartText, true);        // 사용자정의
            }

            // Runs only after every column has been registered.
            m_FindSetupWindow.LoadRecentSetting();
        }

        /// <summary>
        /// Finds status rows whose barcode s.bcode matches the trimmed search text under the saved
        /// rule, then settles the search on the only match or on the row the user picks by number.
        /// On success m_ReturnTable holds a one-row clone keyed on pscode and m_ReturnYn is true;
        /// otherwise nothing is set and RefreshSheet runs.
        /// </summary>
        static private void GetProdByBarCode()
        {
            String strSql;
            String strWhere = String.Empty;

            Boolean bGoReturn = false;
            int selIndex = 0;
            DataTable dt = null;

            // Conditions start with " AND" so they can be appended freely; the first four
            // characters are removed before WHERE is added.
            strWhere += " AND a.code <> 1";
            if (m_parms.IsShowHiddenData == false)
            {
                strWhere += " AND a.hidden = 0";
            }
            strSql = GetSqlSelect();


            // No barcode condition is added when the setup window has no field selected.
            if (m_parms.FindText.Trim() != String.Empty && m_FindSetupWindow.SelCount() > 0)
            {
                List<String> findMySql = new List<String>();
                findMySql.Add("s.bcode");
                List<String> findMySql2 = new List<String>();

                // The field is listed as "s.bcode", the copy's barcode, and its _findsel and _findop
                // are read under that key in ProductAllFindWindow_FindSetup.
                for (int i = 0; i < findMySql.Count; i++)
                {
                    String sel = GMod.GetUserConfig("ProductAllFindWindow_FindSetup", 1).GetValue(findMySql[i] + "_findsel", "");
                    // A missing _findsel entry counts as selected.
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
                        // Empty or "=" gives equality, "*s*" contains, "s*" starts-with and "*s"
                        // ends-with; "*s" with text 234 gives s.bcode LIKE '%234'. The text passes
                        // through CnvSQLData before quoting.
                        String op = GMod.GetUserConfig("ProductAllFindWindow_FindSetup", 1).GetValue(findMySql2[i] + "_findop", "");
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
                    // When the s.bcode field is deselected, the fallback compares a.bcode on the
                    // master table instead.
                    strWhere += " AND a.bcode = '" + GMod.CnvSQLData(m_parms.FindText.Trim()) + "'";
                }
            }

            if (!String.IsNullOrEmpty(strWhere))
            {
                // " AND a.code <> 1 AND a.hidden = 0" becomes " WHERE a.code <> 1 AND a.hidden =
                // 0"; the code 1 exclusion is always present, so WHERE is always added.
                strSql = strSql + " WHERE" + strWhere.Substring(4);
            }

            //정렬
            strSql += " ORDER BY a.code";
            if (searchLimitBox != null && searchLimitBox.IsChecked == true)
            {
                // MakeSqlLimit limits the ordered query to the limit box's count.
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
                // while RefreshSheet sets its single hit to 1.
                dt.Columns.Add(dcJoqty);
            }


            // Keyed on pscode, the copy (copies of one title share a.code), which Rows.Find uses below.
            GVar.Db.CreateTablePrimaryKey(dt, new String[] { "pscode" });

            // Several copies are listed as "n. (code1) name" in query order, so copies of one
            // title show the same code and name and differ only by position.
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
                    // Typing 3 picks the third listed row at index 2; 0 or a number past the list
                    // is rejected below.
                    selIndex = numResult - 1;
                }
            }


            if (dt.Rows.Count == 1 || bGoReturn == true)
            {
                // An out-of-range pick leaves m_ReturnYn false, so RefreshSheet still runs.
                if (selIndex < 0 || selIndex >= dt.Rows.Count) { return; }

                dt.AcceptChanges();

                String pkey = dt.Rows[selIndex]["pscode"].ToString();
                int iQty = int.Parse(dt.Rows[selIndex]["qty"].ToString());

                // Clone copies the schema and pscode key without rows; ImportRow copies the chosen
                // row found by that key.
                m_ReturnTable = dt.Clone();
                m_ReturnTable.ImportRow(dt.Rows.Find(pkey));

                m_ReturnYn = true;
            }

        }


        /// <summary>
        /// Runs the text search unless a barcode pick settled it. The WHERE excludes code 1,
        /// excludes titles hidden on a.hidden unless hidden data is asked for, and adds the setup
        /// window's condition for the text when any field is selected; results sort by code1 then
        /// name and may be limited.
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
            // The text is not trimmed here, so text of only spaces still produces a condition.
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

            GVar.Db.CreateTablePrimaryKey(dt, new String[] { "pscode" });

            // 1개만 나온 경우 바로 리턴
            if (dt.Rows.Count == 1 && !Boolean.Parse(GVar.ConfigPC.GetValue("상품검색시1건활성화", "False")))
            {
                dt.Rows[0]["qty"] = 1;
                dt.AcceptChanges();

                String pkey = dt.Rows[0]["pscode"].ToString();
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
        /// Sets the four restriction flags; the next GetProdFindTable call reloads them from the
        /// database configuration, replacing these values.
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
        /// Builds the shared SELECT and joins without a WHERE for callers to extend. Non-null
        /// parameters and an ocode other than -1 are written into the static fields and steer later
        /// queries. Titles with no product_d row for office m_iOcode, or with no status row or
        /// category rows, never appear, since every join is inner.
        /// </summary>
        public static String GetSqlSelect(ProductAllFindWindow.Params _parms = null, int ocode = -1, Boolean bStockHide = false)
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

            strSql = "SELECT a.code, a.code1, a.name, a.publishdate, a.isbn, a.publisher, a.author,";
            // name_visible shows the series in brackets: name Atlas with seriesname Part 2 gives
            // Atlas(Part 2), and an empty seriesname gives Atlas.
            strSql += " IF(d.seriesname = '', a.name, CONCAT(a.name, '(', d.seriesname , ')')) AS name_visible, ";
            strSql += " d.pdcode, d.pdcode1, d.seriesno, d.seriesname, d.user_define1, d.user_define2, d.user_define3, d.user_define4, d.user_define5, d.hidden, d.years_limit,";
            // The status row's hidden flag is renamed hidden_det so it does not clash with
            // d.hidden.
            strSql += " s.pscode, s.bcode, s.rent_status, s.rentnum, s.remarks, s.hidden AS hidden_det, s.data_creator, s.data_created, s.data_updater, s.data_updated,";
            strSql += " pc.code AS pccode, pc.name AS pcname, pc2.code AS pc2code, pc2.name AS pc2name";
            strSql += " FROM product_m AS a";
            strSql += " INNER JOIN product_d AS d ON a.code = d.pcode AND d.ocode = " + m_iOcode;
            // Matching on both pcode and pdcode ties each status row to its own detail row, so a
            // title with three status rows under one detail row yields three result rows.
            strSql += " INNER JOIN product_status AS s ON a.code = s.pcode AND d.pdcode = s.pdcode";
            strSql += " INNER JOIN product_category AS pc ON d.catecode = pc.code";
            strSql += " INNER JOIN product_category2 AS pc2 ON d.catecode2 = pc2.code";

            return strSql;
        }

        /// <summary>
        /// Tells whether barcode value target matches search text data under the operator stored as
        /// a.bcode_findop in ProductAllFindWindow_FindSetup. Only position 0 is valid for the
        /// one-entry list. A null or empty target never matches; any operator other than the three
        /// patterns, an empty one included, means exact equality.
        /// </summary>
        public static bool FindBarCodeText(String target, int position, String data)
        {
            List<String> findMySql2 = new List<String>();
            findMySql2.Add("bcode");

            if (String.IsNullOrEmpty(target) == false)
            {
                int length = 0;
                int readLength = 0;

                String op = GMod.GetUserConfig("ProductAllFindWindow_FindSetup", 1).GetValue("a." + findMySql2[position] + "_findop", "");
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
