/*
 * Main window: builds the category menus from the MENU_SCREENS table and opens each screen either
 * as a tabbed document or as an owned modal dialog. Each menu item carries its MenuScreen in Tag.
 * The click handler checks view permission when there is an authority code, runs the factory and
 * passes the result to MdiChildShow. A document's tab holds the document in Tag. Selection-change,
 * close and shutdown handlers use that link to show one document at a time, to remove closed ones
 * and to cancel app exit while a document refuses to close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using TorreVex.DbObject;
using TorreVex.Properties;

namespace TorreVex
{
    /// <summary>
    /// 메인 창: 메뉴와 문서(MdiChildCommon) 탭. 닫을 때 백업 안내(MsgBackupWindow)를 거친다.
    /// (이 클래스의 코드는 이 파일에 있다. MainWindow.xaml.cs는 RentTotalReportWindow의 한 부분이다.)
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// 메뉴에 올리는 화면 하나: 권한 분류 코드, 메뉴 이름, 권한 항목 코드(조회 권한을 확인한다, 없으면 ""), 화면을 만드는 식
        /// </summary>
        private class MenuScreen
        {
            /// <summary>
            /// Must be one of the keys in the constructor's categories dictionary (10, 20, 30, 40,
            /// 90). Any other value throws KeyNotFoundException when MainWindow is built.
            /// </summary>
            public int Category;
            public string Header;
            /// <summary>
            /// An empty string skips the permission check in mnuScreen_Click.
            /// </summary>
            public string AuthCode;
            /// <summary>
            /// May return an MdiChildCommon (opened as a tab), a Window (opened modally) or
            /// anything else, including null. MdiChildShow ignores anything else, which is how the
            /// send and point actions finish their own work and return null.
            /// </summary>
            public Func<object> Create;

            public MenuScreen(int _category, string _header, string _authCode, Func<object> _create)
            {
                Category = _category;
                Header = _header;
                AuthCode = _authCode;
                Create = _create;
            }
        }

        /// <summary>
        /// 메뉴의 화면들. 분류 코드는 authority_category: 10 기초 관리, 20 자료 관리, 30 현황 관리, 40 보조 관리, 90 프로그램 등록.
        /// ★ 화면을 메뉴에 올리려면 여기에 한 줄을 더한다. 권한 항목 코드는 AppDbPatch의 authority_item(보통 형식 이름)이고,
        ///   MdiChildCommon 화면은 자기 LoadedCommon에서 조회 권한을 확인하므로 ""로 둔다. 예)
        ///   new MenuScreen(10, "고객등급 등록 관리", "CustomersGradeManageWindow", () => new CustomersGradeManageWindow()),
        ///   new MenuScreen(30, "대여집계 현황", "", () => new RentTotalReportWindow()),
        /// </summary>
        private static readonly MenuScreen[] MENU_SCREENS =
        {
            new MenuScreen(10, "바코드 출력 설정", "BarCodePrintManageUC", () => new BarCodeGeneralPrintSetupWindow()),
            new MenuScreen(10, "휴일 설정", "OptionsWindow_DB", () => new HolidaySettingWindow()),
            new MenuScreen(10, "고객등급 등록 관리", "CustomersGradeManageWindow", () => new CustomersGradeManageWindow()),
            new MenuScreen(10, "환경설정(공통)", "OptionsWindow_DB", () => new OptionsWindow_DB()),
            new MenuScreen(10, "환경설정(PC별)", "", () => new OptionsWindow_PC()),
            new MenuScreen(10, "상품 관리 옵션", "ProductManageUC", () => new ProductManageSetupWindow(GMod.GetUserConfig("ProductManageUC"))),
            new MenuScreen(10, "ISBN 도서 검색", "", () => new IsbnSearchWindow()),
            new MenuScreen(20, "POS 상품 검색 옵션", "RentPosWindow", () => new PosProductOptionWindow(GMod.GetUserConfig("PosSetUpWindow"))),
            new MenuScreen(20, "반납 관리", "RentManageUC", () => new ReturnManageUC(null)),
            new MenuScreen(20, "수금", "RecvPayManageUC", () => new ReceiveManageUC(SaveMode.ADDNEW, new ReceiveManageUC.Params())),
            new MenuScreen(20, "POS 복합결제", "RentPosWindow", () => PosMenu.OpenCashPay(false)),
            new MenuScreen(20, "POS 미수금 입금", "RentPosWindow", () => PosMenu.OpenCashPay(true)),
            new MenuScreen(20, "POS 현금영수증 재발행", "RentPosWindow", () => PosMenu.PrintCashReceipt()),
            new MenuScreen(20, "POS 마감내역서 인쇄", "RentPosWindow", () => PosMenu.PrintAccounts()),
            new MenuScreen(20, "POS 보류건 인쇄", "RentPosWindow", () => PosMenu.PrintSaleHold()),
            new MenuScreen(20, "POS 돈통 열기", "RentPosWindow", () => PosMenu.OpenCashDrawer()),
            new MenuScreen(30, "대여집계 현황", "", () => new RentTotalReportWindow()),
            new MenuScreen(30, "예약 등록", "ReservationManageUC", () => new ReservationSaveWindow(SaveMode.ADDNEW) { IsShowContinue = true }),
            new MenuScreen(30, "예약 관리 옵션", "ReservationManageUC", () => new ReservationManageSetupWindow(GMod.GetUserConfig("ReservationManageUC"))),
            new MenuScreen(30, "미반납 상품 현황 옵션", "NoReturnProductReportWindow", () => new NoReturnProductReportSetupWindow(GMod.GetUserConfig("NoReturnProductReportWindow"))),
            new MenuScreen(40, "메일 보내기", "", () => Current.SendEmail()),
            new MenuScreen(40, "단체 메일 보내기", "", () => Current.SendMultiEmail()),
            new MenuScreen(40, "팩스 보내기", "", () => Current.SendFax(false)),
            new MenuScreen(40, "단체 팩스 보내기", "", () => Current.SendFax(true)),
            new MenuScreen(40, "문자전송", "SmsSendWindow", () => Current.SendSms()),
            new MenuScreen(40, "포인트 조회", "", () => Current.ShowPoint()),
            new MenuScreen(40, "권한 설정", "", () => new AuthoritySetManageUC()),
            new MenuScreen(40, "데이터 점검복구", "DataRepairWindow", () => new DataRepairWindow()),
            new MenuScreen(40, "작업전표 초기화", "DataClearWindow", () => new DataClearWindow()),
            new MenuScreen(40, "일정 등록", "ScheduleManageUC", () => new ScheduleSaveWindow(SaveMode.ADDNEW)
                { m_apt = new DevExpress.XtraScheduler.Appointment(), m_SelectedDate = DateTime.Today, m_SchedulerViewType = DevExpress.XtraScheduler.SchedulerViewType.Month }),
            new MenuScreen(90, "제품 등록", "", () => new RegManageWindow(RegManageWindow.RegMode.BASIC)),
            new MenuScreen(90, "네트워크 버전 등록", "", () => new RegManageWindow(RegManageWindow.RegMode.NETWORK)),
            new MenuScreen(90, "PDA 등록", "", () => new RegManageWindow(RegManageWindow.RegMode.PDA)),
            new MenuScreen(90, "온라인 회원 인증", "", () => new RegOnlineIDWindow()),
            new MenuScreen(90, "프로그램 등록 안내", "", () => new RegistrationWindow()),
        };

        public MainWindow()
        {
            InitializeComponent();

            // 다른 화면이 Application.Current.MainWindow로 이 창을 찾는다(MdiChildShow).
            Application.Current.MainWindow = this;

            // Maps each category code to its top-level menu. The menus are filled in table order,
            // so MENU_SCREENS order is the menu order.
            Dictionary<int, MenuItem> categories = new Dictionary<int, MenuItem>
            {
                { 10, mnuCate10 }, { 20, mnuCate20 }, { 30, mnuCate30 }, { 40, mnuCate40 }, { 90, mnuCate90 },
            };
            foreach (MenuScreen screen in MENU_SCREENS)
            {
                MenuItem item = new MenuItem { Header = screen.Header, Tag = screen };
                item.Click += mnuScreen_Click;
                categories[screen.Category].Items.Add(item);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // For example: product name, then "Ver.25.10 - " followed by the office name and the
            // user name in brackets.
            Title = string.Format("{0} Ver.{1} - {2} [{3}]", GMod.GetApplicationProductName(), GVar.AppVer,
                                  GVar.LoginUser.OfficeName, GVar.LoginUser.UserName);

            // 인트로 화면은 메인 창이 뜨면 닫는다.
            DevExpress.Xpf.Core.DXSplashScreen.Close();
        }

        private void mnuScreen_Click(object sender, RoutedEventArgs e)
        {
            MenuScreen screen = (MenuScreen)((MenuItem)sender).Tag;

            // A denied check returns without calling Create, so no screen object is ever built.
            if (screen.AuthCode != string.Empty && !GVar.Auth.CheckAuth(screen.AuthCode, AuthorityType.VIEW_OR_USE))
            {
                return;
            }

            // Create runs on every click, so each click opens a new instance, even of a screen
            // that is already open.
            MdiChildShow(screen.Create());
        }

        /// <summary>
        /// 화면을 연다: MdiChildCommon은 문서(탭)로, Window는 이 창이 소유한 대화상자로
        /// </summary>
        public void MdiChildShow(object _child)
        {
            // A null or non-window result fails both casts below and does nothing.
            MdiChildCommon doc = _child as MdiChildCommon;
            if (doc != null)
            {
                doc.Owner = this;
                // MdiChild_Closed removes the tab and the content. MdiChildCommon raises Closed at
                // most once, after no Closing handler has cancelled.
                doc.Closed += MdiChild_Closed;

                StackPanel header = new StackPanel { Orientation = Orientation.Horizontal };
                TextBlock title = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
                // Bound to the document's Title, so the tab header follows later title changes.
                title.SetBinding(TextBlock.TextProperty, new Binding("Title") { Source = doc });
                Button btnClose = new Button { Content = "×", Margin = new Thickness(6, 0, 0, 0), Padding = new Thickness(4, 0, 4, 0) };
                // Goes through doc.Close(), so the document's Closing handler can still keep it
                // open.
                btnClose.Click += (s, a) => doc.Close();
                header.Children.Add(title);
                header.Children.Add(btnClose);

                // The content lives in grdDocs. The TabItem is only a header. Tag links the two
                // for the selection and close handlers.
                grdDocs.Children.Add(doc);
                TabItem tab = new TabItem { Header = header, Tag = doc };
                tabDocs.Items.Add(tab);
                // Selecting the new tab raises tabDocs_SelectionChanged, which shows this document
                // and collapses every other one.
                tabDocs.SelectedItem = tab;
                return;
            }

            Window win = _child as Window;
            if (win != null)
            {
                win.Owner = this;
                win.ShowDialog();
            }
        }

        private void tabDocs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from lists and combo boxes inside the documents. Without
            // this check those would reset which document is visible.
            if (e.OriginalSource != tabDocs) return;

            TabItem selected = tabDocs.SelectedItem as TabItem;
            foreach (TabItem tab in tabDocs.Items)
            {
                ((MdiChildCommon)tab.Tag).Visibility = (tab == selected) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        private void MdiChild_Closed(object sender, EventArgs e)
        {
            MdiChildCommon doc = (MdiChildCommon)sender;
            // First() throws if no tab holds the document. MdiChildShow gives every document
            // exactly one tab.
            TabItem tab = tabDocs.Items.Cast<TabItem>().First(t => t.Tag == doc);

            tabDocs.Items.Remove(tab);
            grdDocs.Children.Remove(doc);
        }

        /// <summary>
        /// 열린 화면을 모두 닫는다(백업 전, 프로그램 종료 전). 닫기를 취소한 화면은 남는다.
        /// </summary>
        private void CloseAllWindows()
        {
            // ToList takes a snapshot because each successful Close removes its tab from
            // tabDocs.Items during the loop.
            foreach (TabItem tab in tabDocs.Items.Cast<TabItem>().ToList())
            {
                ((MdiChildCommon)tab.Tag).Close();
            }

            // The backup dialog is skipped because it can call this method through its
            // CloseAllWindows event while it is still open.
            foreach (Window win in OwnedWindows.Cast<Window>().ToList())
            {
                if (!(win is MsgBackupWindow))
                {
                    win.Close();
                }
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // 종료 안내(백업/종료/취소). 환경설정(PC)에서 건너뛰게 할 수 있다.
            if (!Settings.Default.AppQuitSkip)
            {
                // The dialog gets CloseAllWindows so it can close open screens before it backs up.
                MsgBackupWindow win = new MsgBackupWindow { Owner = this };
                win.CloseAllWindows += CloseAllWindows;
                win.ShowDialog();

                if (win.m_SelectedButton == RetunBackupType.CANCEL)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Runs again even if the dialog already closed everything. Any document whose Closing
            // cancelled keeps its tab, and the check below then keeps the main window open.
            CloseAllWindows();
            if (tabDocs.Items.Count > 0)
            {
                e.Cancel = true;
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // 닫기가 취소되지 않았으면 프로그램을 끝낸다. 만들고 보이지 않은 창(인쇄 설정 등)이 남아 있어도 끝나도록 여기서 정한다.
            Application.Current.Shutdown();
        }
    }
}
