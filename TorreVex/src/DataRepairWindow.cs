/*
 * Checks and repairs stored customer balances and product rental data from a WPF window. On load
 * the window builds one checkbox per repair task in repairList. The Start button then runs each
 * checked task in a fixed order. First it zeroes near-zero fractions in four customer columns.
 * Next it recomputes each customer's current receivable and late fee from opening values plus rent
 * and receive rows since the last closing month. Last it recomputes each product's rental status,
 * rent count and last rent date from rent rows. A task that returns false stops the ones after it.
 * Each step reports through AddLog and advances the total and current progress bars, and controls
 * stay disabled and closing is refused while a run is in progress.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MjLib;
using TorreVex.Modules;
using TorreVex.Properties;
using static TorreVex.Properties.Resources;

namespace TorreVex
{
  [System.ComponentModel.DesignTimeVisible(false)]
  public partial class DataRepairWindow : Window
  {
    #region 프로그램내 필드
    /// <summary>
    /// Form-level config, keyed by the class name and passed to the shared load and closing
    /// handlers.
    /// </summary>
    IConfigManager  m_cfgForm;  //화면UI Config
    IConfigManager  m_cfgGrid;  //Grid UI Config

    /// <summary>
    /// Checkbox captions, one per repair task; InitControls creates exactly three checkboxes in
    /// this order, so index i here matches the idx_ constants below.
    /// </summary>
    string[] repair_menu_name = new string[3] { Str04847, Str04849, "상품상태 복구" };
    /// <summary>
    /// Four parallel arrays indexed 0 to REPAIR_CNT-1, each entry describing one customer column
    /// that DecimalRepair scans for near-zero fractions; entry i of the table, field, description
    /// and date-field arrays belongs together, so all four must keep REPAIR_CNT entries.
    /// </summary>
    string[] repair_table_name = new string[4] { "customers", "customers", "customers", "customers" };
    string[] repair_field_name = new string[4] { "begin_recvbl", "cur_recvbl", "begin_latefee", "cur_latefee" };
    string[] repair_desc = new string[4] { "기초 미수금", "현재 미수금", "기초 연체료", "현재 연체료" };
    /// <summary>
    /// A non-empty entry adds a date condition to that column's query in DecimalRepair; with every
    /// entry empty, no date condition is added for any column.
    /// </summary>
    string[] repair_date_field = new string[4] { "", "", "", "" };

    /// <summary>
    /// Positions of the task checkboxes in repairList.Items, matching the creation order in
    /// InitControls.
    /// </summary>
    const int idx_소수점_연산오류 = 0;
    const int idx_최종잔액 = 1;
    const int idx_상품상태 = 2;
    private const int REPAIR_CNT = 4;
    #endregion

    #region 생성자
    public DataRepairWindow()
    {
      InitializeComponent();

      //Config파일 읽기
      m_cfgForm = GMod.GetUserConfig(this.GetType().Name);
      // Looks the grid config up by the form config's ID, so this must run after m_cfgForm is set.
      m_cfgGrid = GMod.GetUserGridConfig(m_cfgForm.GetID());
    }
    #endregion

    #region 윈도우 이벤트
    /// <summary>
    /// Runs the authority check, then the shared load handling, then builds the checkboxes; if any
    /// of them fails the window closes immediately.
    /// </summary>
    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
      if (!GVar.Auth.CheckAuth(this.GetType().Name, DbObject.AuthorityType.VIEW_OR_USE)) { this.Close(); return; }
      if (!GMod.WindowLoadedCommon(this, m_cfgForm)) { this.Close(); return; }

      if (!InitControls())
      {
        this.Close();
        return;
      }
    }

    private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // The shared closing handler runs before the check below, so it also runs when the close
      // ends up cancelled.
      GMod.WindowClosingCommon(this, m_cfgForm);

      // btnClose is disabled only by SetEnableControls(false) during a repair run, so closing is
      // refused for the length of a run.
      if (!this.btnClose.IsEnabled)
      {
        e.Cancel = true;  //Validation에 문제가 생긴경우 이벤트취소 
        return;
      }
    }

    private void btnClose_Click(object sender, RoutedEventArgs e)
    {
    }

    //기초화면이 Loading된 이후
    //
    bool InitControls()
    {
      // Creates the three task checkboxes, named chk1 to chk3 and all checked by default; both
      // Checked and Unchecked go to chkbox_StateChanged so chkAll follows them. The loop bound
      // must match repair_menu_name and the idx_ constants.
      for (int i = 0; i < 3; i++)
      {
        CheckBox chk = new CheckBox();
        chk.Name = "chk" + (i + 1).ToString();
        chk.Content = repair_menu_name[i];
        chk.IsChecked = true;
        chk.Checked += new RoutedEventHandler(chkbox_StateChanged);
        chk.Unchecked += new RoutedEventHandler(chkbox_StateChanged);
        repairList.Items.Add(chk);
      }

      return true;
    }

    /// <summary>
    /// Keeps chkAll in step with the items: unchecking any item clears chkAll at once, while
    /// checking one sets chkAll only when every item is now checked, and a null or unchecked item
    /// stops the scan. Example: with chk1 and chk2 checked, checking chk3 sets chkAll.
    /// </summary>
    void chkbox_StateChanged(object sender, RoutedEventArgs e)
    {
      bool? isChkd = (sender as CheckBox).IsChecked;

      //개별 CheckBox의 상태에 따라 일괄 CheckBox(chkAll)의 상태값을 변경
      //
      if (isChkd == false)
      {
        this.chkAll.IsChecked = false;
        return;
      }

      bool isChkAll = false;
      foreach (CheckBox chk in repairList.Items)
      {
        isChkd = chk.IsChecked; //Nullable true/false/nullptr
        if (isChkd == true) { isChkAll = true; }
        else { isChkAll = false; break; }
      }

      if (isChkAll == true) { this.chkAll.IsChecked = true; }
    }
    #endregion

    #region 컨트롤이벤트
    
    /// <summary>
    /// Copies the log list to the clipboard as one line per entry and confirms with Str04888; an
    /// empty list returns silently, and errors such as a failed clipboard write go to the shared
    /// exception handler.
    /// </summary>
    private void btnCopyLog_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        if (logList.Items.Count < 1) { return; } //항목이 없으면 종료

        StringBuilder sb = new StringBuilder();
        // Every item is cast to Label, which holds because AddLog is the only code here that fills
        // logList.
        foreach (Label lb in logList.Items)
        {
          sb.AppendLine(lb.Content.ToString());
        }

        Clipboard.SetText(sb.ToString());

        MsgBox.ShowInformation(Str04888);
      }
      catch (Exception ex)
      {
        GMod.ExceptionCommon(ex);
      }
    }

    /// <summary>
    /// Runs the checked repair tasks in order. isOk carries each task's result forward, so a task
    /// that returns false stops the later ones, while the cursor, progress bars and controls are
    /// restored on both outcomes.
    /// </summary>
    private void btnStartRepair_Click(object sender, RoutedEventArgs e)
    {
      SetEnableControls(false); //컨트롤 비활성화중...

      int cnt = 0, ccode = 0;
      string lastmon = string.Empty, date_from = string.Empty;
      bool isOk = true;

      //진행중인 작업 순위 (소수점, 미수금, 연체료)순으로 실행된다.
      #region 비율계산
      foreach (CheckBox chk in repairList.Items)
      {
        if (chk.IsChecked.Value) { cnt++; }
      }
      // No task selected: warn, re-enable the controls and stop before any log or database work.
      if (cnt == 0)
      {
        MsgBox.ShowExclamation(Str04878);
        SetEnableControls(true);
        return;
      }
      // The total bar's maximum is the checked count plus one; the success path adds one more step
      // to the bar's value at the end.
      cnt += 1; //상품연체 재계산도 넣어줌.
      #endregion

      //Cursors.Wait
      this.Cursor = System.Windows.Input.Cursors.Wait;

      //전체진행바 설정 및 진행
      UpdateProgressUtil.SetMaximum(m_totalProgressBar, cnt);
      UpdateProgressUtil.SetValue(m_totalProgressBar, 0);

      //최종마감일 구함.
      lastmon = DbObject.Options.GetLastBeginMonth(GVar.Db);
      // GetLastBeginMonth gives a month string, with "0000-00" meaning no closing month; otherwise
      // date_from becomes the first day of that month, so yyyy-MM becomes yyyy-MM-01. The repair
      // methods skip their date filters when lastmon is "0000-00", so then every row counts.
      if (lastmon != "0000-00")
      {
        date_from = lastmon + "-01";
      }
      else
      {
        date_from = "0000-00-00";
      }

      //작업시작 로그 기록
      logList.Items.Clear();
      // Each run starts with a cleared on-screen log, while the daily log file keeps being
      // appended to.
      AddLog(Str04894);  //데이터 점검 및 복구 작업
      AddLog(Str04880 + GVar.AppVer);  //응용프로그램 버전
      AddLog(Str04881 + " " + lastmon);  //최종 마감월
      AddLog("----------------------------------------");

      /*--1.소수점 연산오차 --*/
      if ((repairList.Items.GetItemAt(idx_소수점_연산오류) as CheckBox).IsChecked == true && 
        !DecimalRepair(lastmon, date_from)) { isOk = false; } //오류발생시 작업중지
      /*--1.소수점 연산오차 --*/

      /*--2.최종잔액 --*/
      if (isOk && (repairList.Items.GetItemAt(idx_최종잔액) as CheckBox).IsChecked == true)
      {
        // A code above 0 limits both recomputations to that customer, and 0 recomputes every
        // customer. The late fee step runs only when the receivable step succeeded.
        ccode = fbCustomers.GetCodeToInt(0);
        //--2.1. 최종미수금
        if (!CurrentBalanceRepair(lastmon, date_from, ccode)) { isOk = false; } //오류발생시 작업중지
        //--2.2. 최종연체료
        else if (!CurrentLatefeeRepair(lastmon, date_from, ccode)) { isOk = false; } //오류발생시 작업중지
      }
      /*--2.최종잔액 --*/

      /*--3.상품상태 --*/
      if (isOk && (repairList.Items.GetItemAt(idx_상품상태) as CheckBox).IsChecked == true)
      {
        ccode = fbCustomers.GetCodeToInt(0); //선택한 고객번호 구함.

        #region 상품상태
        if (!CurrentProductRepair()) { isOk = false; } //오류발생시 작업중지
        #endregion
      }
      /*--3.상품상태 --*/

      if (isOk)
      {
        AddLog("----------------------------------------");

        //끝.
        AddLog(Str04883);
        // Final increment of the total bar, on the success path only.
        UpdateProgressUtil.SetValue(m_totalProgressBar, (int)m_totalProgressBar.Value + 1);

        MsgBox.ShowInformation(this, Str04884, GMod.GetApplicationProductName());

        //전체 점검복구를 했을 경우, 모든 복구작업을 중복실행하지 않도록
        //마지막 복구일 기억했다가 
        if (chkAll.IsChecked == true) // 전체
        {
          // Stored only when chkAll is checked and every task succeeded, as today's date in
          // yyyy-MM-dd form under LastRepairAllDate.
          GVar.ConfigDB.SetValue("LastRepairAllDate", DateTime.Now.ToString("yyyy-MM-dd"));
        }

        logList.Focus();
      }

      //Cursors.Arrow
      this.Cursor = System.Windows.Input.Cursors.Arrow;

      //진행바를 처음으로 되돌리고
      UpdateProgressUtil.SetValue(m_curProgressBar, 0);
      // Both bars return to 0 whether or not the run succeeded.
      UpdateProgressUtil.SetValue(m_totalProgressBar, 0);

      SetEnableControls(true); //컨트롤 활성화
    }
    #endregion

    #region 작업별 실행 코드
    /// <summary>
    /// 할부금, 단가, 부가세, 미수금, 연체료, 최종금액에서 소수점이하 5자리가 있는지 검색
    /// 이런 값들은 연산처리중 계산오류를 발생시킬 수 있음.
    /// </summary>
    /// <param name="_lastmon">최종마감월</param>
    /// <param name="_sDateFrom">최종마감월 이후 일자</param>
    /// <returns></returns>
    bool DecimalRepair(string _lastmon, string _sDateFrom)
    {
      // Finds values in the four configured customer columns whose magnitude is above 0 but below
      // 0.00001 and sets them to 0, column by column. The total bar advances once for the whole
      // method and the current bar once per column. count_tot collects the affected row counts, so
      // a run with no changes logs Str04890.
      string query = string.Empty;
      double fract = 0.0;
      decimal moveamt = 0;
      bool isFract = false;
      int count_tot = 0;

      UpdateProgressUtil.SetValue(m_totalProgressBar, (int)m_totalProgressBar.Value + 1);

      #region 변수 배열로 치환하여 처리
      string[] table_names = new string[4];
      string[] field_names = new string[4];
      string[] descript_name = new string[4];
      string[] datefield_names = new string[4];
      string[] return_date = new string[4];

      for (int i = 0; i < REPAIR_CNT; i++)
      {
        table_names[i] = repair_table_name[i];
        field_names[i] = repair_field_name[i];
        descript_name[i] = repair_desc[i];
        datefield_names[i] = repair_date_field[i];

        // Index 0 gets the closing month itself, 1 and 2 the first day of that month, and 3 the
        // string "0"; these only matter for a column whose date field is non-empty.
        if (i == 0)
        {
          return_date[i] = _lastmon;
        }
        else if (i == 1 || i == 2)
        {
          return_date[i] = _sDateFrom;
        }
        else
        {
          return_date[i] = "0";
        }
      }
      #endregion

      UpdateProgressUtil.SetMaximum(m_curProgressBar, REPAIR_CNT);
      UpdateProgressUtil.SetValue(m_curProgressBar, 0);

      try
      {
        for (int i = 0; i < REPAIR_CNT; i++)
        {
          #region 쿼리작성
          // Selects rows whose value is strictly between -0.00001 and 0 or strictly between 0 and
          // 0.00001; exact zeros and magnitudes of 0.00001 or more are left out.
          query = " SELECT * FROM " + table_names[i];
          query += " WHERE ((" + field_names[i] + " > -0.00001 AND " + field_names[i] + " < 0)";
          query += " OR (" + field_names[i] + " > 0 AND " + field_names[i] + " < 0.00001))";

          // A date field named yyyymm is compared unquoted, any other one as a quoted string.
          if (datefield_names[i] != string.Empty)
          {
            if (datefield_names[i] == "yyyymm")
            {
              query += " AND " + datefield_names[i] + " >= " + return_date[i];
            }
            else
            {
              query += " AND " + datefield_names[i] + " >= '" + return_date[i] + "'";
            }
          }
          #endregion

          // isFract starts true only when at least one such row exists; the check below can turn
          // it back off.
          DataTable tables = GVar.Db.GetDataTable(query, true, false);
          if (tables.Rows.Count > 0)
          {
            isFract = true;
          }
          else
          {
            isFract = false;
          }

          foreach (DataRow row in tables.Rows)
          {
            bool isExcept = false;

            try
            {
              #region Decimal처리
              // Rounds to five places and takes the ceiling in the in-memory row only; the
              // database changes only through the UPDATE below. Example: 0.000004 rounds to 0 and
              // stays 0, while 0.000006 rounds to 0.00001 and its ceiling is 1.
              row[field_names[i]] = Math.Ceiling(Math.Round(GMod.ConvertToDouble(row[field_names[i]].ToString()), 5));
              fract = GMod.ConvertToDouble(row[field_names[i]].ToString());
              moveamt = Convert.ToDecimal(row[field_names[i]].ToString());
              #endregion
            }
            catch (Exception ex)
            {
              GMod.ExceptionCommon(ex);
              isExcept = true;
            }

            // A row whose adjusted value is not 0, or whose conversion threw, shows Str04889 and
            // cancels the UPDATE for this column; the later columns are still checked.
            if ((fract.Equals(moveamt) || moveamt != 0) || isExcept)
            {
              MsgBox.ShowError(Str04889);
              isFract = false;
              break;
            }
          }

          if (isFract)
          {
            query = " UPDATE " + table_names[i];
            query += " SET " + field_names[i] + " = 0";
            query += " WHERE ((" + field_names[i] + " > -0.00001 AND " + field_names[i] + " < 0)";
            query += " OR (" + field_names[i] + " > 0 AND " + field_names[i] + " < 0.00001))";

            // The UPDATE repeats the SELECT's range; its date condition is added only when the
            // column has a date field and a closing month exists.
            if (datefield_names[i] != string.Empty) { if (_lastmon != "0000-00") query += " AND " + datefield_names[i] + " >= '" + return_date[i] + "'"; }

            // ret is the number of rows zeroed, logged with the column's description and added to
            // count_tot.
            int ret = GVar.Db.ExecuteNonQuery(query);
            AddLog(string.Format(Str04885, ret.ToString()) + " " + descript_name[i]);

            count_tot += ret;
          }

          UpdateProgressUtil.SetValue(m_curProgressBar, (int)m_curProgressBar.Value + 1);
        }
        #region 소수점 오차가 발생하지 않았을 경우
        if (count_tot == 0) { AddLog(Str04890); }
        #endregion
      }
      catch (Exception ex)
      {
        // Errors are reported here, yet the method falls through to return true, so the caller
        // goes on with the next task.
        GMod.ExceptionCommon(ex);
      }

      return true;
    }

    /// <summary>
    /// 최종미수금 데이터 재계산
    /// </summary>
    /// <param name="_sDateFrom">최종마감월 이후 일자</param>
    /// <param name="_ccode">고객코드</param>
    /// <returns></returns>
    bool CurrentBalanceRepair(string _lastmon, string _sDateFrom, int _ccode = 0)
    {
      // Recomputes each customer's current receivable and writes it to cur_recvbl where it
      // differs. The value is the opening receivable plus rent amounts minus type 0 receive
      // amounts (amount + dc + usepoint), both counted from date_from unless there is no closing
      // month. Example: opening 100, rents of 50 and 30, and one type 0 receive row of amount 40
      // with dc 5 and usepoint 0 give 100 + 80 - 45 = 135. Any exception returns false, which
      // stops the later tasks.
      string query = string.Empty;
      string querysum = string.Empty;
      string tablename = string.Empty, updatefield = string.Empty;
      string gubunhan = string.Empty;
      string tablename2 = string.Empty;
      string correctfield = string.Empty;
      int count_tot = 0;

      try
      {
        UpdateProgressUtil.SetValue(m_totalProgressBar, (int)m_totalProgressBar.Value + 1);

        tablename = "rent";
        tablename2 = "receive";
        correctfield = "begin_recvbl";
        updatefield = "cur_recvbl";
        gubunhan = "미수";

        query = "SELECT  c.code, c.code1, c.name, c." + correctfield + ", c." + updatefield;
        query += " FROM customers AS c";
        if (_ccode > 0) { query += " WHERE c.code = " + _ccode.ToString(); }
        query += " ORDER BY c.code";

        DataTable customers = GVar.Db.GetDataTable(query, true, false);
        // No matching customers: nothing to recompute, and nothing is logged.
        if (customers.Rows.Count == 0) { return true; }

        UpdateProgressUtil.SetValue(m_curProgressBar, 0);
        UpdateProgressUtil.SetMaximum(m_curProgressBar, customers.Rows.Count);

        #region 쿼리 합쳐서 처리속도 빠르게 (모든데이터 한방에 처리)
        //미수금을 구하기 위해 대여,입출금 하나씩 찾아서 합산하던 것을 변경
        //대여 테이블은 AMOUNT 입출금 테이블은 AMOUNT, POINT, DC 를 각각 찾아서 감산/가산 하는 것으로 변경
        querysum = " SELECT ccode, SUM(amount) AS sumval FROM " + tablename; //대여금액
        querysum += " WHERE amount <> 0";
        // Formatting a string with {0:yyyy-MM-dd} inserts the string unchanged, so date_from is
        // compared exactly as the caller built it.
        if (_lastmon != "0000-00") querysum += string.Format(" AND rentdate >= '{0:yyyy-MM-dd}'", _sDateFrom);
        if (_ccode > 0) { querysum += " AND ccode = " + _ccode.ToString(); }
        querysum += " GROUP BY ccode";
        // UNION ALL keeps both per-customer rows even when the rent sum and the negated receive
        // sum are equal, which plain UNION would merge into one.
        querysum += " UNION ALL"; //여기서 두 테이블을 합침
        querysum += " SELECT ccode, SUM(amount + dc + usepoint) * -1 AS sumval FROM " + tablename2; //입출금액(미수)
        querysum += " WHERE type = 0 AND amount + dc + usepoint <> 0";
        if (_lastmon != "0000-00") querysum += string.Format(" AND dealdate >= '{0:yyyy-MM-dd}'", _sDateFrom);
        if (_ccode > 0) { querysum += " AND ccode = " + _ccode.ToString(); }
        querysum += " GROUP BY ccode";

        DataTable rentandreceive_sum = GVar.Db.GetDataTable(querysum, true, false);
        #endregion
        foreach (DataRow customer in customers.Rows)
        {
          #region 기초미수금부터 System.Convert.ToDouble(customer[correctfield].ToString())
          decimal finalamt = Convert.ToDecimal(Math.Round(Convert.ToDouble(customer[correctfield].ToString()), 5));
          #endregion

          /*--다른테이블의 미수금 합산 --*/
          if (rentandreceive_sum.Rows.Count > 0)
          {
            // Adds this customer's rent row and negated receive row, whichever of them exist.
            foreach (DataRow sum_row in rentandreceive_sum.Select(" ccode = " + customer["code"].ToString()))
            {
              decimal decsumval = Convert.ToDecimal(Math.Round(Convert.ToDouble(sum_row["sumval"].ToString()), 5));
              finalamt += decsumval;
            }
          }
          /*--다른테이블의 미수금 합산 --*/

          if (GMod.ConvertToDouble(customer[updatefield].ToString()) != System.Convert.ToDouble(finalamt)) //고객에 저장된 미수금여부만 1차확인
          {
            //최종미수금 업데이트(UPDATE) 쿼리작성
            query = " UPDATE customers";
            // Built only when the stored value differs from the computed one as doubles;
            // data_updated gets the current local time.
            query += " SET " + updatefield + " = " + finalamt.ToString();
            query += ", data_updated = '" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            query += " WHERE code = " + customer["code"].ToString();

            //미수금 업데이트(UPDATE)
            if (GVar.Db.ExecuteNonQuery(query) <= 0)
            {
              // An UPDATE that touches no rows is logged with Str04954, and the loop moves on.
              AddLog(Str04954);
            }
            else
            {
              //고객에 저장된 미수금!= 계산한 미수금    #종전의 잘못된 미수금 방식 -> 바른 미수금 방식(차액)
              if (Math.Round(GMod.ConvertToDouble(customer[updatefield].ToString()), 6) != Math.Round(Convert.ToDouble(finalamt), 6))
              {
                // Logged and counted only when the values still differ after rounding to six
                // places. The customer row still holds the value read before the UPDATE, so the
                // entry shows old -> new and, in brackets, old minus new; e.g. stored 135.5 and
                // computed 135 log a difference of 0.5.
                AddLog(Str04956 + customer["code1"].ToString() + "] " + customer["name"].ToString() + " " + GetDecimalFormat(GMod.ConvertToDouble(customer[updatefield].ToString()), GVar.ConfigDB.OptAmtDecNum) + " -> " + GetDecimalFormat(GMod.ConvertToDouble(finalamt.ToString()), GVar.ConfigDB.OptAmtDecNum) + " (" + GetDecimalFormat(GMod.ConvertToDouble(customer[updatefield].ToString()) - Convert.ToDouble(finalamt), GVar.ConfigDB.OptAmtDecNum) + ")");

                count_tot++;
              }
            }
          }

          UpdateProgressUtil.SetValue(m_curProgressBar, (int)m_curProgressBar.Value + 1);
        }

        #region 고객에 저장된 것과 미수금과 차이가 없는 경우
        // When no customer's change was logged, gubunhan is logged between Str04947 and Str04948.
        if (count_tot == 0) { AddLog(Str04947 + gubunhan + Str04948); }
        #endregion
      }
      catch (Exception ex)
      {
        GMod.ExceptionCommon(ex);
        return false;
      }

      return true;
    }

    /// <summary>
    /// 최종연체료 데이터 재계산
    /// </summary>
    /// <param name="_sDateFrom">최종마감월 이후 일자</param>
    /// <param name="_ccode">고객코드</param>
    /// <returns></returns>
    bool CurrentLatefeeRepair(string _lastmon, string _sDateFrom, int _ccode = 0)
    {
      // Follows the same steps as CurrentBalanceRepair for late fees: opening late fee plus rent
      // late fees minus type 1 receive amounts gives the total, and ignore_latefee is kept out of
      // the stored cur_latefee. Example: opening 10, rent late fees of 20 and a type 1 payment of
      // 5 give 25; with ignore_latefee 3, cur_latefee becomes 22.
      string query = string.Empty;
      string querysum = string.Empty;
      string tablename = string.Empty, updatefield = string.Empty;
      string gubunhan = string.Empty;
      string tablename2 = string.Empty;
      string correctfield = string.Empty;
      int count_tot = 0;

      try
      {
        UpdateProgressUtil.SetValue(m_totalProgressBar, (int)m_totalProgressBar.Value + 1);

        tablename = "rent";
        tablename2 = "receive";
        correctfield = "begin_latefee";
        updatefield = "cur_latefee";
        gubunhan = "연체료";

        // The stored value is read as cur_latefee + ignore_latefee under the name cur_latefee, so
        // the comparison and log below work on the same total as the computed one; in the example,
        // 22 + 3 matches 25 on the next run.
        query = "SELECT  c.code, c.code1, c.name, c." + correctfield + ", (c.cur_latefee + c.ignore_latefee) AS " + updatefield;
        query += " FROM customers AS c";
        if (_ccode > 0) { query += " WHERE c.code = " + _ccode.ToString(); }
        query += " ORDER BY c.code";

        DataTable customers = GVar.Db.GetDataTable(query, true, false);
        if (customers.Rows.Count == 0) { return true; }

        UpdateProgressUtil.SetValue(m_curProgressBar, 0);
        UpdateProgressUtil.SetMaximum(m_curProgressBar, customers.Rows.Count);

        #region 합산쿼리
        querysum = " SELECT ccode, SUM(latefee) AS sumval FROM " + tablename; //연체료
        querysum += " WHERE latefee <> 0";
        if (_lastmon != "0000-00") querysum += string.Format(" AND rentdate >= '{0:yyyy-MM-dd}'", _sDateFrom);
        if (_ccode > 0) { querysum += " AND ccode = " + _ccode.ToString(); }
        querysum += " GROUP BY ccode";
        querysum += " UNION ALL";
        querysum += " SELECT ccode, SUM(amount + dc + usepoint) * -1 AS sumval FROM " + tablename2; //연체료입금
        querysum += " WHERE type = 1 AND amount + dc + usepoint <> 0";
        if (_lastmon != "0000-00") querysum += string.Format(" AND dealdate >= '{0:yyyy-MM-dd}'", _sDateFrom);
        if (_ccode > 0) { querysum += " AND ccode = " + _ccode.ToString(); }
        querysum += " GROUP BY ccode";

        DataTable rentandreceive_sum = GVar.Db.GetDataTable(querysum, true, false);
        #endregion
        foreach (DataRow customer in customers.Rows)
        {
          #region 기초연체료부터 System.Convert.ToDouble(customer[correctfield].ToString())
          decimal finalamt = Convert.ToDecimal(Math.Round(Convert.ToDouble(customer[correctfield].ToString()), 5));
          #endregion

          /*--다른테이블의 연체료 합산 --*/
          if (rentandreceive_sum.Rows.Count > 0)
          {
            foreach (DataRow sum_row in rentandreceive_sum.Select(" ccode = " + customer["code"].ToString()))
            {
              decimal decsumval = Convert.ToDecimal(Math.Round(Convert.ToDouble(sum_row["sumval"].ToString()), 5));
              finalamt += decsumval;
            }
          }
          /*--다른테이블의 연체료 합산 --*/

          if (GMod.ConvertToDouble(customer[updatefield].ToString()) != System.Convert.ToDouble(finalamt)) //고객에 저장된 연체료여부만 1차확인
          {
            //최종연체료 업데이트(UPDATE) 쿼리작성
            query = " UPDATE customers";
            // Subtracts ignore_latefee in SQL from that column's current value, so the stored
            // figure excludes the ignored part.
            query += " SET " + updatefield + " = (" + finalamt.ToString() + " - ignore_latefee)";
            query += ", data_updated = '" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            query += " WHERE code = " + customer["code"].ToString();

            //연체료 업데이트(UPDATE)
            if (GVar.Db.ExecuteNonQuery(query) <= 0)
            {
              AddLog(Str04954);
            }
            else
            {
              //고객에 저장된 연체료 != 계산한 연체료
              if (Math.Round(GMod.ConvertToDouble(customer[updatefield].ToString()), 6) != Math.Round(Convert.ToDouble(finalamt), 6))
              {
                // Logs the stored total including ignore_latefee against the computed total.
                AddLog(Str04956 + customer["code1"].ToString() + "] " + customer["name"].ToString() + " " + GetDecimalFormat(GMod.ConvertToDouble(customer[updatefield].ToString()), GVar.ConfigDB.OptAmtDecNum) + " -> " + GetDecimalFormat(GMod.ConvertToDouble(finalamt.ToString()), GVar.ConfigDB.OptAmtDecNum) + " (" + GetDecimalFormat(GMod.ConvertToDouble(customer[updatefield].ToString()) - Convert.ToDouble(finalamt), GVar.ConfigDB.OptAmtDecNum) + ")");

                count_tot++;
              }
            }
          }

          UpdateProgressUtil.SetValue(m_curProgressBar, (int)m_curProgressBar.Value + 1);
        }

        #region 고객에 저장된 것과 연체료와 차이가 없는 경우
        if (count_tot == 0) { AddLog(Str04947 + gubunhan + Str04948); }
        #endregion
      }
      catch (Exception ex)
      {
        GMod.ExceptionCommon(ex);
        return false;
      }

      return true;
    }

    /// <summary>
    /// 대여상태(rentstatus), 누적대여횟수(rentnum), 최종대여일(lastrentdate) 재계산
    /// </summary>
    /// <returns></returns>
    bool CurrentProductRepair()
    {
      // For each product item, recomputes the rental status, rent count and last rent date from
      // the rent table, and updates any of the three that differ, each with its own UPDATE and log
      // entry.
      string query = string.Empty;
      string tablename = string.Empty;
      // A code above 0 limits both queries to one item; 0 checks every item.
      int pscode = fbProductStatus.GetCodeToInt(0);

      try
      {
        UpdateProgressUtil.SetValue(m_totalProgressBar, (int)m_totalProgressBar.Value + 1);

        tablename = "상품";

        #region 기초쿼리
        // The inner joins leave out product_status rows without a matching product_m or product_d
        // row.
        query = "SELECT pscode, rent_status, rentnum, lastrentdate, m.name, d.seriesno";
        query += " FROM product_status AS s";
        query += " INNER JOIN product_m AS m ON s.pcode = m.code INNER JOIN product_d AS d ON s.pcode = d.pcode AND s.pdcode = d.pdcode";
        if (pscode > 0) { query += " WHERE s.pscode = " + pscode.ToString(); }
        query += " ORDER BY pscode";

        DataTable products = GVar.Db.GetDataTable(query, true, false);
        // No items: returns true without the closing log entry.
        if (products.Rows.Count == 0) { return true; }

        UpdateProgressUtil.SetValue(m_curProgressBar, 0);
        UpdateProgressUtil.SetMaximum(m_curProgressBar, products.Rows.Count);
        #endregion

        #region 합산쿼리
        // One row per pscode that has rent rows, holding the latest rentdate, the number of rent
        // rows and the number of rows with rentyn = 0.
        query = "SELECT a.pscode, a.rentdate, b.rentnum, c.rentyn";
        query += " FROM (SELECT pscode, MAX(rentdate) AS rentdate FROM rent GROUP BY pscode) AS a"; //pscode 최종대여일 구하기
        query += " INNER JOIN (SELECT pscode, COUNT(*) AS rentnum FROM rent GROUP BY pscode) AS b ON a.pscode = b.pscode"; //누적횟수
        // All three subqueries are inner-joined over the same rent rows, so every item with at
        // least one rent row appears here; rentyn is 0 when none of its rows has rentyn = 0.
        query += " INNER JOIN (SELECT pscode, SUM(CASE WHEN rentyn = 0 THEN 1 ELSE 0 END) AS rentyn FROM rent GROUP BY pscode) AS c ON a.pscode = c.pscode"; //대여중개수
        if (pscode > 0) { query += " WHERE a.pscode = " + pscode.ToString(); }
        DataTable product_comp = GVar.Db.GetDataTable(query, true, false);
        #endregion

        foreach (DataRow product in products.Rows)
        {
          if (products.Rows.Count > 0)
          {
            // Items with no rent rows match nothing here, so their stored values stay as they are.
            foreach (DataRow comp_row in product_comp.Select(" pscode = " + product["pscode"].ToString()))
            {
              //대여상태 점검
              if (product["rent_status"].ToString() != "2" && product["rent_status"].ToString() != comp_row["rentyn"].ToString())
              {
                // Status 2 is never touched; other statuses are compared as text with the
                // open-rent count and replaced by it.
                query = " UPDATE product_status";
                query += " SET rent_status = " + comp_row["rentyn"].ToString();
                query += ", data_updated = '" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                query += " WHERE pscode = " + product["pscode"].ToString();

                if (GVar.Db.ExecuteNonQuery(query) <= 0)
                {
                  AddLog("상품의 대여상태 복구중 오류 발생");
                }
                else
                {
                  // The log wording depends only on the old status: 0 logs 보유중 -> 대여중 and 1 the
                  // reverse.
                  if (product["rent_status"].ToString() == "0")
                  {
                    AddLog(product["name"].ToString() + "(" + product["seriesno"].ToString() + ")보유중 -> 대여중");
                  }
                  else if (product["rent_status"].ToString() == "1")
                  {
                    AddLog(product["name"].ToString() + "(" + product["seriesno"].ToString() + ")대여중 -> 보유중");
                  }
                }
              }
              //대여횟수 점검
              if (product["rentnum"].ToString() != comp_row["rentnum"].ToString())
              {
                // Rent counts are compared as text and overwritten with the count from the rent
                // table.
                query = " UPDATE product_status";
                query += " SET rentnum = " + comp_row["rentnum"].ToString();
                query += ", data_updated = '" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                query += " WHERE pscode = " + product["pscode"].ToString();

                if (GVar.Db.ExecuteNonQuery(query) <= 0)
                {
                  AddLog("상품의 대여횟수 복구중 오류 발생");
                }
                else
                {
                  AddLog(product["name"].ToString() + "(" + product["seriesno"].ToString() + ")대여횟수: " + product["rentnum"].ToString() + " -> 대여횟수: " + comp_row["rentnum"].ToString());
                }
              }
              //최종대여일 점검
              if (product["lastrentdate"].ToString() != comp_row["rentdate"].ToString())
              {
                query = " UPDATE product_status";
                // Writes the first ten characters of the latest rent date's text.
                query += " SET lastrentdate = '" + comp_row["rentdate"].ToString().Substring(0, 10) + "'";
                query += ", data_updated = '" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                query += " WHERE pscode = " + product["pscode"].ToString();

                if (GVar.Db.ExecuteNonQuery(query) <= 0)
                {
                  AddLog("상품의 최종대여일자 복구중 오류 발생");
                }
                else
                {
                  string oldLastRent = product["lastrentdate"].ToString();
                  // The old date is cut to ten characters only when it is that long, so an empty
                  // or short value is logged as it is.
                  AddLog(product["name"].ToString() + "(" + product["seriesno"].ToString() + ")최종대여일자: " + (oldLastRent.Length >= 10 ? oldLastRent.Substring(0, 10) : oldLastRent) + " -> 최종대여일자: " + comp_row["rentdate"].ToString().Substring(0, 10));
                }
              }
            }

            // The current bar advances once per item, after all three checks.
            UpdateProgressUtil.SetValue(m_curProgressBar, (int)m_curProgressBar.Value + 1);
          }
        }
      }
      catch (Exception ex)
      {
        GMod.ExceptionCommon(ex);
        return false;
      }

      // Logged after every successful pass, whether or not anything changed.
      AddLog(Str04947 + tablename + Str04948);

      return true;
    }

    /*--배열 Linq instring GroupBy Sum --*/
    private DataTable GetGroupBySum(DataTable dt)
    {
      DataTable result = new DataTable();
      result = dt.Clone();

      var summary = dt.AsEnumerable()
          .GroupBy(tab => new { pcode = tab.Field<int>("pcode"), scode = tab.Field<int>("scode"), ocode = tab.Field<int>("ocode") })
          .Select(grp => new { pcode = grp.Key.pcode, scode = grp.Key.scode, ocode = grp.Key.ocode, Sum = grp.Sum(r => Change(r["sumqty"])) })
          ;

      if (summary != null)
      {
        result.Rows.Clear();

        foreach (var info in summary)
        {
          DataRow row = result.NewRow();
          row["pcode"] = info.pcode;
          row["scode"] = info.scode;
          row["ocode"] = info.ocode;
          row["sumqty"] = info.Sum;

          result.Rows.Add(row);
        }
      }

      return result;
    }

    private decimal Change(object values)
    {
      return Convert.ToDecimal(Math.Round((double)values, 5));
    }
    #endregion

    #region 레이블 및 로그처리
    /// <summary>
    /// Builds a custom numeric format string and applies it. Digits after the point appear only
    /// when _showzero is true or the value has a fraction, and _showcomma adds grouping. Example:
    /// 1234.5 with 2 places and the defaults builds {0:#,###.##} and gives 1,234.5. With _showzero
    /// false, a value of 0 returns an empty string at once.
    /// </summary>
    private string GetDecimalFormat(double _conval, int _decimalplaces, bool _showcomma = true, bool _showzero = true)
    {
      string strRet = string.Empty;

      int zerodecimalplaces = 0; //zerodecimalplaces: 정수인 경우 소수점을 표시하지 않기 위해

      if (_conval == 0 && _showzero != true) return strRet;

      if (_showzero == true || _conval != Math.Round(_conval))
      {
        zerodecimalplaces = _decimalplaces;
      }

      string strFormat = string.Empty;
      strFormat = "{0:";

      if (_showcomma) strFormat += "#,##";

      if (_showzero == true || _decimalplaces > 0)
      {
        strFormat += "#";
      }
      else
      {
        strFormat += "0";
      }

      if (zerodecimalplaces > 0)
      {
        strFormat += ".";
        // Adds one # per decimal place after the point, so trailing zeros are dropped.
        strFormat = strFormat.PadRight(strFormat.Length + zerodecimalplaces, '#');
      }

      strFormat += "}";

      strRet = string.Format(strFormat, _conval);

      return strRet;
    }

    /// <summary>
    /// Copies chkAll's state to every item; each assignment raises that item's Checked or Unchecked
    /// event, so chkbox_StateChanged runs once per item.
    /// </summary>
    private void CheckBox_Click(object sender, RoutedEventArgs e)
    {
      foreach (CheckBox chk in repairList.Items)
      {
        chk.IsChecked = chkAll.IsChecked;
      }
    }

    //로그를 기록, 라벨표시
    //
    void AddLog(string _msg)
    {
      // One log file per day, named with today's date, in a Log folder under the application's
      // base directory; every entry is prefixed with the time as HH:mm:ss.
      string logfilename = AppDomain.CurrentDomain.BaseDirectory + @"Log\데이터_점검복구_Log_" + DateTime.Now.ToString("yyyy-MM-dd") + ".dat";

      try
      {
        // Opened in append mode with UTF-8, so entries from several runs on the same day
        // accumulate in one file.
        System.IO.StreamWriter sw = new System.IO.StreamWriter(logfilename, true, Encoding.UTF8);
        sw.WriteLine("[" + DateTime.Now.ToString("HH:mm:ss") + "] " + _msg);
        sw.Close();
      }
      catch (Exception ex)
      {
        // A failed file write, such as a missing Log folder, only shows the message; the entry
        // still goes to the on-screen list.
        MsgBox.ShowInformation(ex.Message); //파일에 기록실패하여도 다음을 실행.
      }

      Label lblMsg = new Label();
      lblMsg.Content = "[" + DateTime.Now.ToString("HH:mm:ss") + "] " + _msg;
      logList.Items.Add(lblMsg);

      // Selects and scrolls to the newest entry so the latest progress stays visible.
      logList.SelectedIndex = logList.Items.Count - 1;

      logList.ScrollIntoView(lblMsg);
    }
    #endregion

    /// <summary>
    /// 컨트롤 활성/비활성화
    /// </summary>
    /// <param name="_isEnable">컨트롤 활성화 여부</param>
    void SetEnableControls(bool _isEnable)
    {
      // Toggles the run controls together; Window_Closing reads btnClose.IsEnabled to refuse
      // closing during a run.
      btnStartRepair.IsEnabled = _isEnable;
      btnClose.IsEnabled = _isEnable;
      btnCopyLog.IsEnabled = _isEnable;
      RepairGrid.IsEnabled = _isEnable;
    }

  }
}
