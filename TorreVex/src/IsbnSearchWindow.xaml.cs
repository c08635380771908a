/*
 * Provides a book-search dialog that queries a remote ISBN search service by title, series,
 * publisher, author and publication-date range, and lists the results in a grid. btnSearch_Click
 * builds the query URL, fetches pages of up to 1000 results each, and copies each document into
 * m_dtTable, which is then bound to dataGrid1. Saving or double-clicking a row stores it in
 * m_dtISBN and passes its ISBN to CallerHandler before the window closes. Window_Loaded must run
 * before any search, because it creates m_dtTable.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Linq;
using MjLib;

using DevExpress.XtraScheduler;
using MjWpfForms;
using System.Net;
using System.IO;
using Newtonsoft.Json.Linq;
using TorreVex.Modules;
using System.Text;
using MjWpfControls;
using MjWpfControls.Docking;
using DevExpress.Xpf.Grid;

namespace TorreVex
{
    /// <summary>
    /// IsbnSearchWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class IsbnSearchWindow : Window
    {
        private DataTable m_dtTable;    // DB 데이터를 담을 테이블
        private DataRow m_dtRow;
        public DataRow m_dtISBN;
        /// <summary>
        /// Settable from outside but never read inside this window.
        /// </summary>
        public DevExpress.XtraScheduler.Appointment m_apt { get; set; }
        /// <summary>
        /// Declared but never filled or read by the code here.
        /// </summary>
        private Dictionary<string, IsbnData> dicIsbn = new Dictionary<string, IsbnData>();

        private IConfigManager m_cfgForm; //form단위 설정
        private IConfigManager m_cfgGrid; //grid단위 설정

        public string window_name { get; set; }

        /// <summary>
        /// Receives the chosen ISBN with SaveMode.NONE when a row is picked by save or
        /// double-click; a null handler is skipped.
        /// </summary>
        public SaveWindowDelegate CallerHandler { private get; set; }   // 부모 폼
        public string FirstFocusFieldName { private get; set; }

        public IsbnSearchWindow()
        {
            InitializeComponent();

            //Form, grid 설정 정보
            m_cfgForm = GMod.GetUserConfig(this.GetType().Name, 1);
            // The grid config is looked up by the form config's ID, so the form config has to be
            // loaded first.
            m_cfgGrid = GMod.GetUserGridConfig(m_cfgForm.GetID());

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // When the common setup reports failure, the window closes before InitDataTable, so
            // m_dtTable is never created.
            if (GMod.WindowLoadedCommon(this, m_cfgForm) == false)  // MjForm Loaded이벤트에서 공통으로 실행하는 코드(환경설정정보 복원)
            {
                Close();
                return;
            }            

            InitDataTable();        // DataTable 초기화
            InitSpread();
            txtTitle.Focus();
        }

        /// <summary>
        /// The column names set here are the keys btnSearch_Click fills, and btnSave_Click and the
        /// double-click handler read "isbn".
        /// </summary>
        private void InitDataTable()
        {
            m_dtTable = new DataTable();

            m_dtTable.Columns.Add("isbn", typeof(String));
            m_dtTable.Columns.Add("isbn_add", typeof(String));
            m_dtTable.Columns.Add("title", typeof(String));
            m_dtTable.Columns.Add("series_title", typeof(String));
            m_dtTable.Columns.Add("series_no", typeof(String));
            m_dtTable.Columns.Add("author", typeof(String));
            m_dtTable.Columns.Add("publisher", typeof(String));
            m_dtTable.Columns.Add("publish_predate", typeof(String));
            m_dtTable.Columns.Add("set_isbn", typeof(String));
            m_dtTable.Columns.Add("set_isbn_add", typeof(String));
            m_dtTable.Columns.Add("ebook_yn", typeof(String));
        }

        private void InitSpread()
        {
            
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            GMod.WindowClosingCommon(this, m_cfgForm);  // MjForm Closing이벤트에서 공통으로 실행하는 코드(환경정보 저장)
        }


        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Handled on PreviewKeyDown so the window sees F2 before a focused child control can
            // consume it; F2 with any modifier held falls through.
            if (e.Key == Key.F2 && e.KeyboardDevice.Modifiers == ModifierKeys.None)
            {// F2키에 저장버튼 기능 할당
                ControlsUtil.PerformClick(btnSave);
                e.Handled = true;
            }
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {

        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (!btnSave.IsFocused)
            {
                btnSave.Focus();    // 버튼에서 포커스를 빼서 그리드 입력값들이 물리게 한다
            }

            // The grid's list index is used rather than the visible position, so the right
            // DataTable row is found even after the grid is sorted by title. The bounds check
            // skips the callback when no row is focused or no search has filled the table, but the
            // window still closes.
            int index = dataGrid1.GetListIndexByRowHandle(dataGrid1.View.FocusedRowHandle);
            if (index >= 0 && index < m_dtTable.Rows.Count)
            {
                m_dtISBN = m_dtTable.Rows[index];
                CallerHandler?.Invoke(m_dtISBN["isbn"].ToString(), SaveMode.NONE);   // 부모 폼에 고른 도서를 알린다
            }

            Close();
        }

        #region ISBN 도서 정보 검색 로직 관련 메소드 영역
        /// <summary>
        /// The fields mirror the columns created in InitDataTable.
        /// </summary>
        public class IsbnData
        {
            public string isbn;
            public string isbn_add;
            public string title;
            public string series_title;
            public string series_no;
            public string author;
            public string publisher;
            public string publish_predate;
            public string set_isbn;
            public string set_isbn_add;
            public string ebook_yn;           
        }

        /// <summary>
        /// The publication-date checkbox alone counts as a search condition, even with all four
        /// text boxes empty.
        /// </summary>
        private bool IsValid()
        {
            if (string.IsNullOrEmpty(txtTitle.Text) &&
                string.IsNullOrEmpty(txtSeriesTitle.Text) &&
                string.IsNullOrEmpty(txtPublisher.Text) &&
                string.IsNullOrEmpty(txtAuthor.Text) &&
                chkPublishDate.IsChecked == false)
            {
                return false;
            }

            return true;
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            string strJson = string.Empty;
            // Cleared before validation, so a rejected or failed search leaves the table empty.
            m_dtTable.Clear();

            if (!IsValid())
            {
                MsgBox.ShowInformation("검색 키워드를 입력해주시기 바랍니다.", "");
                return;
            }

            JObject jListingData;
            ProgressDialog pd = new ProgressDialog();
            pd.Show(this.Owner, "ISBN 검색 중...", 3);
            // The service key (cert_key) is the setting IsbnCertKey, issued to the user by the service.
            string url = @"https://www.nl.go.kr/seoji/SearchApi.do?cert_key=" + Properties.Settings.Default.IsbnCertKey + "&result_style=json&page_no=1&page_size=1000";
            #region 검색 조건달기
            if (!string.IsNullOrEmpty(txtTitle.Text))
            {
                // EscapeDataString percent-encodes the typed text, such as Korean characters and
                // spaces, so it cannot break the query string.
                url += string.Format("&title={0}", Uri.EscapeDataString(txtTitle.Text));
            }
            if (!string.IsNullOrEmpty(txtSeriesTitle.Text))
            {
                url += string.Format("&series_title={0}", Uri.EscapeDataString(txtSeriesTitle.Text));
            }
            if (!string.IsNullOrEmpty(txtPublisher.Text))
            {
                url += string.Format("&publisher={0}", Uri.EscapeDataString(txtPublisher.Text));
            }
            if (!string.IsNullOrEmpty(txtAuthor.Text))
            {
                url += string.Format("&author={0}", Uri.EscapeDataString(txtAuthor.Text));
            }
            if (chkPublishDate.IsChecked == true)
            {
                DateTime dtStart, dtEnd;
                // Both dates must parse, or the search stops with a message. The progress dialog
                // is closed first so it does not stay open behind the message box.
                if (!DateTime.TryParse(dtpPublishDate1.DateText, out dtStart) || !DateTime.TryParse(dtpPublishDate2.DateText, out dtEnd))
                {
                    pd.Close();
                    MsgBox.ShowInformation("발행일을 올바르게 입력해주시기 바랍니다.", "");
                    return;
                }
                // Dates are sent as eight digits in year, month, day order.
                url += string.Format("&start_publish_date={0}&end_publish_date={1}", dtStart.ToString("yyyyMMdd"), dtEnd.ToString("yyyyMMdd"));
            }
            #endregion
            // Along a successful search, Increase is called three times: after the URL is built,
            // after the first response, and before binding.
            pd.Increase();

            WebResponse response = null;
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";

                response = request.GetResponse();
                strJson = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("UTF-8")).ReadToEnd();
                jListingData = JObject.Parse(strJson);
            }
            catch (Exception)
            {
                // Any network, read or JSON parse error is reduced to a null result, which ends
                // the search silently below.
                jListingData = null;
            }
            finally
            {
                if (response != null)
                {
                    response.Dispose();
                }
            }

            pd.Increase();
            if (jListingData == null)
            {
                pd.Close();
                return;
            }

            #region 검색 수만큼 Table에 저장
            int tot = Convert.ToInt32(jListingData["TOTAL_COUNT"].ToString());
            // Number of chunks, counting from zero. For example, TOTAL_COUNT 2500 gives whileCnt
            // 2, so the loop runs for i = 0, 1 and 2 with chunk sizes 1000, 1000 and 500. With
            // 1000, it runs twice with sizes 1000 and 0.
            int whileCnt = (int)(tot / 1000);
            for (int i = 0; i <= whileCnt; i++)
            {
                int dataLength = 0;
                // tot is reduced by each full page, so the last pass takes the remainder.
                if (tot >= 1000)
                {
                    dataLength = 1000;
                    tot = tot - 1000;
                }
                else
                {
                    dataLength = tot;
                }
                
                // Indexes into the "docs" array of whichever page is currently in jListingData.
                // Each entry must have all eleven keys read here.
                for (int j = 0; j < dataLength; j++)
                {
                    m_dtRow = m_dtTable.NewRow();
                    m_dtRow["isbn"] = jListingData["docs"][j]["EA_ISBN"].ToString();
                    m_dtRow["isbn_add"] = jListingData["docs"][j]["EA_ADD_CODE"].ToString();
                    m_dtRow["title"] = jListingData["docs"][j]["TITLE"].ToString();
                    m_dtRow["series_title"] = jListingData["docs"][j]["SERIES_TITLE"].ToString();
                    m_dtRow["series_no"] = jListingData["docs"][j]["SERIES_NO"].ToString();
                    m_dtRow["author"] = jListingData["docs"][j]["AUTHOR"].ToString();
                    m_dtRow["publisher"] = jListingData["docs"][j]["PUBLISHER"].ToString();
                    m_dtRow["publish_predate"] = jListingData["docs"][j]["PUBLISH_PREDATE"].ToString();
                    m_dtRow["set_isbn"] = jListingData["docs"][j]["SET_ISBN"].ToString();
                    m_dtRow["set_isbn_add"] = jListingData["docs"][j]["SET_ADD_CODE"].ToString();
                    m_dtRow["ebook_yn"] = jListingData["docs"][j]["EBOOK_YN"].ToString();

                    // Inserting at index 0 reverses the arrival order. The grid is sorted by title
                    // afterwards anyway.
                    m_dtTable.Rows.InsertAt(m_dtRow, 0);
                }

                // A full page means more results may follow, so the next page is fetched before
                // the next pass.
                if (dataLength >= 1000)
                {
                    // Moves from page i+1 to page i+2 by replacing the page_no parameter in the
                    // URL built above. For example, after the first page, "page_no=1" becomes
                    // "page_no=2".
                    url = url.Replace(string.Format("page_no={0}", i + 1), string.Format("page_no={0}", i + 2));

                    WebResponse response1 = null;
                    try
                    {
                        var request1 = (HttpWebRequest)WebRequest.Create(url);
                        request1.Method = "GET";

                        response1 = request1.GetResponse();
                        strJson = new StreamReader(response1.GetResponseStream(), Encoding.GetEncoding("UTF-8")).ReadToEnd();
                        jListingData = JObject.Parse(strJson);
                    }
                    catch (Exception)
                    {
                        // A failed later page stops paging, but the rows already collected are
                        // still bound and shown below.
                        break;
                    }
                    finally
                    {
                        if (response1 != null)
                        {
                            response1.Dispose();
                        }
                    }

                    if (jListingData == null)
                    {
                        pd.Close();
                        return;
                    }
                }
            }
            #endregion

            pd.Increase();
            // Binding happens only after all pages are loaded, so the grid is not refreshed once
            // per row.
            dataGrid1.ItemsSource = m_dtTable;
            dataGrid1.SortBy("title");
            pd.Close();
        }
        #endregion

        private void chkPublishDate_Click(object sender, RoutedEventArgs e)
        {
            // Only enables or disables the pickers; the search reads the checkbox itself, not the
            // pickers' enabled state.
            if(chkPublishDate.IsChecked == true)
            {
                dtpPublishDate1.IsEnabled = true;
                dtpPublishDate2.IsEnabled = true;
            }
            else
            {
                dtpPublishDate1.IsEnabled = false;
                dtpPublishDate2.IsEnabled = false;
            }
        }

        private void dataGrid1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Uses the same list-index lookup and bounds check as btnSave_Click, so a double-click
            // on an empty grid just closes the window.
            int index = dataGrid1.GetListIndexByRowHandle(dataGrid1.View.FocusedRowHandle);
            if (index >= 0 && index < m_dtTable.Rows.Count)
            {
                m_dtISBN = m_dtTable.Rows[index];
                CallerHandler?.Invoke(m_dtISBN["isbn"].ToString(), SaveMode.NONE);
            }
            this.Close();
        }
    }
}
