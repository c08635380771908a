using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MjLib;
using MjWpfControls;
using MjWpfForms;
using MjWpfForms.Email;
using MjWpfForms.PhpBridge;
using MySqlConnector;

namespace TorreVex
{
    /// <summary>
    /// 메인 창의 보조 관리 메뉴: 메일, 팩스, 문자, 포인트(MjWpfForms의 창과 PhpBridgeDialog)
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// 메일이 있는 고객(참조메일·받는 사람 선택 목록; SelectEmailReferenceWindow는 "email" 열을 읽는다)
        /// </summary>
        private const string CUSTOMERS_EMAIL_SQL = "SELECT name, email FROM customers WHERE hidden = 0 AND email <> '' ORDER BY name";

        /// <summary>
        /// 메일·팩스·문자 창과 문자 서버에 넘기는 프로그램 종류. 이 프로그램은 CS용이다(AppKinds.CS = 0;
        /// 메일 창은 0이면 포인트를 쓰지 않는다).
        /// </summary>
        private const int APP_KIND = (int)AppKinds.CS;

        /// <summary>
        /// 메뉴 표(MENU_SCREENS)의 식이 부르는 메인 창
        /// </summary>
        private static MainWindow Current
        {
            get { return (MainWindow)Application.Current.MainWindow; }
        }

        /// <summary>
        /// 메일 설정(메일서버정보_*, 기본참조메일_*)은 사용자별로 메일·팩스 창이 함께 쓴다.
        /// </summary>
        private static IConfigManager GetEmailConfig()
        {
            return GMod.GetUserConfig("EmailOptionWindow");
        }

        /// <summary>
        /// 메일 보내기: 보고서 또는 고른 파일을 붙인다. 참조메일은 메일이 있는 고객에서 고를 수 있다.
        /// </summary>
        private object SendEmail()
        {
            string file = GetMailFile();
            double? capMB = (file == null) ? null : InputBox.ShowNumeric(this, "첨부파일 용량 제한(MB)", 5, "메일 보내기");
            if (capMB == null) return null;

            return new SendEmailWindow(GetEmailConfig(), GVar.LoginUser.OfficeName, "", "", file, GVar.CRYPT_KEY, APP_KIND,
                Path.GetFileNameWithoutExtension(file), true, "", GVar.Db.GetDataTable(CUSTOMERS_EMAIL_SQL),
                GMod.GetUserGridConfig("SelectEmailReferenceWindow"), (int)capMB);
        }

        /// <summary>
        /// 단체 메일 보내기: 메일이 있는 고객 중 받을 사람을 고르고, 보고서 또는 고른 파일을 한 사람씩 보낸다.
        /// </summary>
        private object SendMultiEmail()
        {
            DataTable customers = GVar.Db.GetDataTable(CUSTOMERS_EMAIL_SQL);
            SelectEmailReferenceWindow select = new SelectEmailReferenceWindow(GetEmailConfig(),
                GMod.GetUserGridConfig("SelectEmailReferenceWindow"), customers) { Owner = this, Title = "받는 사람 선택" };
            string file = (select.ShowDialog() == true) ? GetMailFile() : null;
            if (file == null) return null;

            string[] names = select.SelectionEmail
                .Select(m => customers.Rows.Cast<DataRow>().First(r => r["email"].ToString() == m)["name"].ToString()).ToArray();
            return new SendMultiEmailWindow(GetEmailConfig(), GVar.LoginUser.OfficeName, names, select.SelectionEmail,
                Enumerable.Repeat(file, names.Length).ToArray(), GVar.CRYPT_KEY, APP_KIND);
        }

        /// <summary>
        /// 메일에 붙일 파일: 열린 화면에 설정이 연결된 그리드가 있으면 그 보고서(HTML)를 임시 폴더에 만들고, 없으면 파일을 고른다.
        /// 고르지 않으면 null
        /// </summary>
        private string GetMailFile()
        {
            MdiChildCommon doc = (tabDocs.SelectedItem as TabItem)?.Tag as MdiChildCommon;
            MjDataGrid grid = (doc == null) ? null : FindGrid(doc);
            if (grid == null || grid.m_cfgGrid == null)
            {
                Microsoft.Win32.OpenFileDialog open = new Microsoft.Win32.OpenFileDialog();
                return (open.ShowDialog(this) == true) ? open.FileName : null;
            }

            string file = Path.Combine(Path.GetTempPath(), string.Join("_", doc.Title.Split(Path.GetInvalidFileNameChars())) + ".html");
            MjDataGridPrintContent content = new MjDataGridPrintContent();
            content.Header.Title = doc.Title;

            LoadingDialog loading = new LoadingDialog(this);
            grid.SendEmail(content, file);
            loading.Close();
            return file;
        }

        /// <summary>
        /// 화면 안에 보이는 첫 MjDataGrid(논리 트리; 고르지 않은 탭의 그리드는 건너뛴다)
        /// </summary>
        private static MjDataGrid FindGrid(DependencyObject _parent)
        {
            foreach (object child in LogicalTreeHelper.GetChildren(_parent))
            {
                MjDataGrid grid = ((child as MjDataGrid)?.IsVisible == true) ? (MjDataGrid)child : ((child is DependencyObject) ? FindGrid((DependencyObject)child) : null);
                if (grid != null) return grid;
            }
            return null;
        }

        /// <summary>
        /// 팩스 보내기: 받는 번호 하나(BizMoashotWindow), 또는 팩스번호(telno3)가 있는 고객 중 여럿(SendMultiFaxWindow).
        /// 창에 보이는 포인트는 등록 회원 ID의 것이다.
        /// </summary>
        private object SendFax(bool _isMulti)
        {
            string id = GVar.License.RegisterID;
            long point;
            string expireDate;
            PhpBridgeDialog.GetCurTotalPoint(this, id, out point, false);
            PhpBridgeDialog.GetExpireDate(this, id, out expireDate, false);

            if (!_isMulti)
            {
                return new BizMoashotWindow(GetEmailConfig(), GetOffice()["faxno"].ToString(), "", GVar.CRYPT_KEY, APP_KIND)
                    { m_nCurPoint = point, m_sExprieDate = expireDate, m_sPtUserID = id, m_sPtUserName = GVar.License.RegisterName };
            }

            DataTable dt = GVar.Db.GetDataTable("SELECT code, name, telno3 FROM customers WHERE hidden = 0 AND telno3 <> '' ORDER BY name");
            string[] Col(string _field) => dt.Rows.Cast<DataRow>().Select(r => r[_field].ToString()).ToArray();
            return new SendMultiFaxWindow(GetEmailConfig(), GVar.LoginUser.OfficeName, Col("name"), Col("telno3"), Col("code"), GVar.CRYPT_KEY, APP_KIND)
                { m_nCurPoint = point, m_sExprieDate = expireDate, m_sPtUserID = id, m_sPtUserName = GVar.License.RegisterName };
        }

        /// <summary>
        /// 문자전송: 등록 회원 ID와 암호로 문자 잔여 포인트를 보이고, 단문(SMS) 또는 장문(LMS)을 한 번호로 보낸다.
        /// </summary>
        private object SendSms()
        {
            const string TITLE = "문자전송";
            string id = GVar.License.RegisterID;
            long point;

            string pwd = InputBox.ShowPassword(this, "회원(" + id + ") 암호", "", TITLE);
            if (pwd == null || !PhpBridgeDialog.GetSmsPoint(this, id, pwd, out point)) return null;
            int? kind = InputBox.ShowComboBox(this, string.Format("잔여 포인트: {0:N0}", point), new[] { "단문(SMS)", "장문(LMS)" }, 0, TITLE);
            if (kind == null) return null;
            string toHp = InputBox.Show(this, "받는 휴대전화번호", "", TITLE);
            if (toHp == null) return null;
            string fromHp = InputBox.Show(this, "보내는 전화번호", GetOffice()["hpno"].ToString(), TITLE);
            if (fromHp == null) return null;
            string title = (kind == 1) ? InputBox.Show(this, "제목", "", TITLE) : "";
            if (title == null) return null;
            string text = InputBox.Show(this, "내용", "", TITLE);
            if (text == null) return null;

            long ret;
            if (kind == 1)
                PhpBridgeDialog.LmsSend(this, id, pwd, title, text, fromHp, toHp, APP_KIND.ToString(), out ret);
            else
                PhpBridgeDialog.SmsSend(this, id, pwd, text, fromHp, toHp, APP_KIND.ToString(), out ret);
            return null;
        }

        /// <summary>
        /// 포인트 조회: 등록 회원 ID의 사업자번호, 잔여 포인트, 만료일
        /// </summary>
        private object ShowPoint()
        {
            string id = GVar.License.RegisterID;
            string bizNum, expireDate;
            long point;

            if (PhpBridgeDialog.GetBizNumFromUserID(this, id, out bizNum) && PhpBridgeDialog.GetCurTotalPoint(this, id, out point)
                && PhpBridgeDialog.GetExpireDate(this, id, out expireDate))
            {
                MsgBox.ShowInformation(this, string.Format("회원 ID: {0}\n사업자번호: {1}\n잔여 포인트: {2:N0}\n만료일: {3}", id, bizNum, point, expireDate), "포인트 조회");
            }
            return null;
        }

        /// <summary>
        /// 로그인한 지점(office)의 전화·팩스 번호
        /// </summary>
        private static DataRow GetOffice()
        {
            return GVar.Db.GetDataTable("SELECT hpno, faxno FROM office WHERE code = @code",
                new MySqlParameter("@code", GVar.LoginUser.OfficeCode)).Rows[0];
        }
    }
}
