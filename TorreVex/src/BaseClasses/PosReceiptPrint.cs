/*
 * Prepares shared static layout and copy-count settings for POS receipt printing from application
 * settings and the "PosSetUpWindow" user config. Both PrintRcpt overloads set the same margins,
 * width, reprint flag, receipt form, line length and order-number flag, then call InitReceipt.
 * InitReceipt decides driver-type printing, two-line mode and the number of copies, and can ask
 * the user for the count. Only the integer-key overload then dispatches by _itype to a
 * receipt-specific routine. Every value lives in static fields, so each request overwrites the
 * previous request's settings.
 */
using System;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Media;
using System.Windows;
using System.Windows.Media;
using Haru.Kiosk.Dao;
using TorreVex.Actros;
using TorreVex.Properties;
using MjLib;
using MjLib.DB;
using MjWpfControls;
using MjWpfForms;
using Newtonsoft.Json;
using System.Windows.Controls;
using System.Windows.Threading;


namespace TorreVex.BaseClasses
{
    public static partial class PosReceiptPrint
    {
        static PrintPreviewWindow m_wnd;



        /// <summary>
        /// Layout values reset on every PrintRcpt call: m_x and m_y default to 3, m_w is 67 or 60,
        /// and m_h is 4.
        /// </summary>
        static double m_x, m_y, m_w, m_h;

        static int m_ih_base, m_ih;
        static System.Windows.Media.Color m_CMainColor;


        /// <summary>
        /// Set by InitReceipt from POS_Van, POS_PrintYn and POS_PrintType; see the decision there.
        /// </summary>
        static bool m_bPrintDriveTypeYn;
        /// <summary>
        /// True unless the POS_2줄인쇄 config value is exactly "False", so any other stored text also
        /// turns it on.
        /// </summary>
        static bool m_b2LineYn;
        static bool m_bRePrintYN;

        /// <summary>
        /// Receipt kind chosen by the caller; InitReceipt handles 0 (general), 1 (card), 2 (cash)
        /// and 3 (mileage).
        /// </summary>
        static int m_iReceipType;
        /// <summary>
        /// Copy count computed by InitReceipt; it keeps its previous value when the receipt kind
        /// matches no case.
        /// </summary>
        public static int m_iCopy;
        /// <summary>
        /// Copy count forced by the caller; zero means derive the count from config.
        /// </summary>
        static int m_iCnt = 0;

        /// <summary>
        /// Configured card-receipt copies for customer, merchant and card company, defaulting to 1,
        /// 1 and 0; their sum is the card-receipt count.
        /// </summary>
        static int m_iCopies_CardType01;
        static int m_iCopies_CardType02;
        static int m_iCopies_CardType03;

        /// <summary>
        /// Receipt form number, either passed in or read from POS_영수증양식 with a default of 1.
        /// </summary>
        static int m_iReceipt;
        static int m_iTotalLength;          // 출력 문자수 길이

        public static bool m_taxYn;
        /// <summary>
        /// True only when POS_거래순번인쇄 is exactly "True".
        /// </summary>
        static bool m_bIsPrintOrderNumber;
        public static int m_iPrintPort;                  // 프린트로 출력시 해당 프린트 포트에 출력. (기본값 0)

        public static int m_iCopyCheck;


        /// <summary>
        /// 지역변수에 설정값 리턴해주기
        /// </summary>
        /// <param name="_mKey"></param>
        /// <param name="_itype"></param>
        /// <param name="_wnd"></param>
        /// <param name="_iReceipType"></param>
        /// <param name="_bRePrintYN"></param>
        /// <param name="_iReceipt"></param>
        /// <param name="_iCnt"></param>
        public static void PrintRcpt(int _mKey, int _itype = 0, Window _wnd = null, int _iReceipType = 0, bool _bRePrintYN = false, int _iReceipt = -1, int _iCnt = 0,
            bool _RecvCancelYn = false, int printPort = 0)
        {
            // The margins drop from 3 to 2 only when the receipt printer name contains both "SRP"
            // and "350"; an empty name keeps 3.
            m_x = 3;
            m_y = 3;
            if (Settings.Default.Printer_PosReceipt != string.Empty && Settings.Default.Printer_PosReceipt.Contains("SRP") && Settings.Default.Printer_PosReceipt.Contains("350"))
            {
                m_x = 2;
                m_y = 2;
            }

            // A PrintControl value of 100 narrows the width to 60; any other value uses 67.
            if (Settings.Default.PrintControl == 100)
                m_w = 60;
            else
                m_w = 67;
            m_h = 4;

            m_bRePrintYN = _bRePrintYN;
            m_iReceipType = _iReceipType;
            m_iCnt = _iCnt;
            m_iPrintPort = printPort;

            // -1 means read the form from config; int.Parse throws if the stored value is not an
            // integer.
            if (_iReceipt != -1)
                m_iReceipt = _iReceipt;
            else
                m_iReceipt = int.Parse(GMod.GetUserConfig("PosSetUpWindow").GetValue("POS_영수증양식", "1"));

            // Fixed at 42 characters per line regardless of printer model or width.
            m_iTotalLength = 42;
            if (GMod.GetUserConfig("PosSetUpWindow").GetValue("POS_거래순번인쇄", "False") == "True")
            {
                m_bIsPrintOrderNumber = true;
            }
            else
            {
                m_bIsPrintOrderNumber = false;
            }
            // InitReceipt reads m_iCnt, m_iReceipType, m_bRePrintYN and m_iPrintPort, so these
            // must be assigned before it runs.
            InitReceipt();

            // An _itype outside 0 to 4 leaves the state initialized but calls no receipt routine.
            switch (_itype)
            {
                case 0:
                    PrintRcptSale(_mKey, _wnd, _RecvCancelYn);
                    break;
                case 1:
                    PrintRcptMisu(_mKey, _wnd, _RecvCancelYn);
                    break;
                case 2:
                    PrintRcptCash(_mKey, _wnd);
                    break;
                case 3:
                    PrintRcptAccounts(_mKey, _wnd);
                    break;
                case 4:
                    PrintRcptCash_New(_mKey, _wnd);
                    break;
            }
        }

        /// <summary>
        /// Sets up the same shared state as the key-based overload, including any copy-count
        /// dialog, but calls no receipt routine afterwards.
        /// </summary>
        public static void PrintRcpt(DataTable _dtTable, int _itype = 0, Window _wnd = null, int _iReceipType = 0, bool _bRePrintYN = false, int _iReceipt = -1, int _iCnt = 0,
            bool _RecvCancelYn = false, int printPort = 0)
        {
            m_x = 3;
            m_y = 3;
            if (Settings.Default.Printer_PosReceipt != string.Empty && Settings.Default.Printer_PosReceipt.Contains("SRP") && Settings.Default.Printer_PosReceipt.Contains("350"))
            {
                m_x = 2;
                m_y = 2;
            }

            if (Settings.Default.PrintControl == 100)
                m_w = 60;
            else
                m_w = 67;
            m_h = 4;

            m_bRePrintYN = _bRePrintYN;
            m_iReceipType = _iReceipType;
            m_iCnt = _iCnt;
            m_iPrintPort = printPort;

            if (_iReceipt != -1)
                m_iReceipt = _iReceipt;
            else
                m_iReceipt = int.Parse(GMod.GetUserConfig("PosSetUpWindow").GetValue("POS_영수증양식", "1"));

            m_iTotalLength = 42;
            if (GMod.GetUserConfig("PosSetUpWindow").GetValue("POS_거래순번인쇄", "False") == "True")
            {
                m_bIsPrintOrderNumber = true;
            }
            else
            {
                m_bIsPrintOrderNumber = false;
            }
            InitReceipt();
        }


        static void InitReceipt()
        {
            int iNHpos = Settings.Default.POS_Van;

            // For POS_Van 1 or 3, driver printing is on unless POS_PrintType is "0"; other values
            // follow the same rule only when POS_PrintYn is false and are otherwise off.
            if (iNHpos == 1 || iNHpos == 3)
            {
                if (Settings.Default.POS_PrintType == "0")
                    m_bPrintDriveTypeYn = false;
                else
                    m_bPrintDriveTypeYn = true;
            }
            else
            {
                if (Settings.Default.POS_PrintYn == false)
                {
                    if (Settings.Default.POS_PrintType == "0")
                        m_bPrintDriveTypeYn = false;
                    else
                        m_bPrintDriveTypeYn = true;
                }
                else
                    m_bPrintDriveTypeYn = false;
            }

            // Value 7 first falls into the else branch above, and this block then overwrites that
            // result using POS_PrintType alone.
            if (iNHpos == 7)
            {
                if (Settings.Default.POS_PrintType == "0")
                    m_bPrintDriveTypeYn = false;
                else
                    m_bPrintDriveTypeYn = true;
            }

            IConfigManager o = GMod.GetUserConfig("PosSetUpWindow");
            if (o.GetValue("POS_2줄인쇄", "False") == "False")
                m_b2LineYn = false;
            else
                m_b2LineYn = true;


            m_iCopies_CardType01 = int.Parse(GMod.GetUserConfig("PosSetUpWindow").GetValue("POS_영수증매수_고객용", "1"));     //고객용 출력매수
            m_iCopies_CardType02 = int.Parse(GMod.GetUserConfig("PosSetUpWindow").GetValue("POS_영수증매수_가맹점용", "1"));     //가맹점용 출력매수
            m_iCopies_CardType03 = int.Parse(GMod.GetUserConfig("PosSetUpWindow").GetValue("POS_영수증매수_카드사용", "0"));     //카드사용 출력매수

            // Example: a card receipt with default config gives 1 + 1 + 0 = 2 copies, while a
            // nonzero _iCnt such as 3 bypasses this block and prints 3.
            if (m_iCnt == 0)
            {
                switch (m_iReceipType)
                {
                    case 0:  //일반영수증
                        m_iCopy = int.Parse(GMod.GetUserConfig("PosSetUpWindow").GetValue("POS_간이영수증매수", "1")); //일반수수증 출력매수
                        break;
                    case 1:  //카드영수증
                        m_iCopy = m_iCopies_CardType01; //고객용
                        m_iCopy += m_iCopies_CardType02; //가맹점용
                        m_iCopy += m_iCopies_CardType03; //카드사용
                        break;
                    case 2:  //현금영수증
                        m_iCopy = int.Parse(GMod.GetUserConfig("PosSetUpWindow").GetValue("POS_현금영수증매수", "2")); //영수증매수
                        break;
                    case 3:  //마일리지영수증..
                        m_iCopy = 1;
                        break;
                }
                // On reprint, POS_영수증재발행1장출력 set to "True" overrides the computed count with a
                // single copy.
                if (m_bRePrintYN)
                {
                    if (GMod.GetUserConfig("PosSetUpWindow").GetValue("POS_영수증재발행1장출력", "False") == "True")
                        m_iCopy = 1;
                }
            }
            else
            {
                m_iCopy = m_iCnt;
            }
            // The dialog is pre-filled with the computed count; cancelling or closing it leaves
            // m_iCopy and the port unchanged.
            if (GMod.GetUserConfig("PosSetUpWindow").GetValue("POS_인쇄매수매번묻기", "False") == "True")
            {
                PosReceiptNumWindow wnd2 = new PosReceiptNumWindow();
                wnd2.Owner = Application.Current.MainWindow;
                wnd2.m_iReceiptNum = m_iCopy;
                bool? dialogResult = wnd2.ShowDialog();
                if (dialogResult ?? false)
                {
                    m_iCopy = wnd2.m_iReceiptNum;
                    // The dialog's port choice is taken only when multi-port output is enabled and
                    // AddonHmh563Yn is set; otherwise the caller's printPort stays.
                    if (Settings.Default.POS_OpenMultiPort == true && GVar.ConfigDB.AddonHmh563Yn)
                        m_iPrintPort = wnd2.m_iReceiptPort;
                }
            }
        }

    }
}
