/*
 * Turns each PrintData into receipt text lines and prints them either on a serial receipt printer
 * or as pages of a PrintPreviewWindow document. The constructor fixes how many sheets to print.
 * PrintRcpt then takes one of two paths. In serial mode it prints each sheet's lines between
 * PrintInit and PrintEnd. Otherwise it rebuilds the window's document with one page per sheet,
 * places each line as a text box and draws the first page. GetLines sets the sheet's layout, and
 * Pad right-aligns amounts within the 42-column width.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using MjLib;

namespace TorreVex.BaseClasses
{
    /// <summary>
    /// 대여점 영수증(입금, 연체료 입금): 가게(FromInfo), 고객(ToInfo), 대여 내역(RentInfo), 합계(TotalInfo).
    /// 한 장은 42칸 글줄이고, 시리얼 영수증 프린터(ModSerialPrint, 포트는 부르는 쪽이 연다)나 미리보기 창의 쪽으로 찍는다.
    /// </summary>
    public class ReceiptPrint
    {
        private const int WIDTH = 42;

        private int m_iCount;
        private List<PrintData> m_list;

        /// <param name="_count">찍을 장 수(_list의 앞에서부터)</param>
        public ReceiptPrint(int _count, List<PrintData> _list)
        {
            // The count is capped at the list size: asking for 3 sheets with 2 items prints 2, and
            // a zero or negative count prints nothing. A null _list throws here.
            m_iCount = Math.Min(_count, _list.Count);
            m_list = _list;
        }

        /// <summary>
        /// _bSerial이면 한 장씩 시리얼 프린터로 찍고 자른다. 아니면 _wnd의 문서를 장마다 한 쪽으로 채워 그린다(보이기는 부르는 쪽이 한다).
        /// </summary>
        public void PrintRcpt(PrintPreviewWindow _wnd, bool _bSerial)
        {
            if (!_bSerial)
            {
                // InitializeDocument reads m_PageCount, so the count must be set first.
                // PrintDocument always makes at least one page, so zero sheets still leave one
                // blank page.
                _wnd.m_PageCount = m_iCount;
                _wnd.InitializeDocument();
            }

            for (int i = 0; i < m_iCount; i++)
            {
                if (_bSerial)
                {
                    ModSerialPrint.PrintInit();
                    foreach (Line line in GetLines(m_list[i]))
                        ModSerialPrint.PrintDrawText(line.Text, line.Bold, line.Big, true);
                    // Four blank lines are sent after the content of each sheet, before PrintEnd.
                    for (int k = 0; k < 4; k++)
                        ModSerialPrint.PrintDrawText(" ", false, false, true);
                    ModSerialPrint.PrintEnd();
                }
                else
                {
                    // AddBorder always adds to the current page, so the index is moved to sheet i
                    // before its lines are added.
                    _wnd.Document.CurrentPageIndex = i;
                    double y = 3;
                    foreach (Line line in GetLines(m_list[i]))
                    {
                        double h = line.Big ? 8 : 4;
                        _wnd.Document.AddBorder(_wnd.Border(3, y, 67, h, line.Text, Colors.Black, line.Big ? 21 : 12,
                            line.Big ? TextAlignment.Center : TextAlignment.Left, line.Bold));
                        y += h;
                    }
                }
            }

            if (!_bSerial)
            {
                // DrawPage draws CurrentPage, so the index is reset here to show the first sheet
                // rather than the last one filled.
                _wnd.Document.CurrentPageIndex = 0;
                _wnd.DrawPage();
            }
        }

        private class Line
        {
            public string Text;
            public bool Bold, Big;
        }

        /// <summary>
        /// 한 장의 글줄
        /// </summary>
        private static List<Line> GetLines(PrintData _data)
        {
            List<Line> lines = new List<Line>();
            Action<string> add = s => lines.Add(new Line { Text = s });
            // Amounts use the "#,##0" format, so 12500 prints as "12,500". The int Qty is widened
            // to double when passed.
            Action<string, double> addAmount = (label, amount) => add(Pad(label, amount.ToString("#,##0")));
            string rule = new string('-', WIDTH);

            lines.Add(new Line { Text = "영 수 증", Bold = true, Big = true });
            add(_data.From.CompName);
            add("사업자번호: " + _data.From.CompSn + "  대표: " + _data.From.CeoName);
            add("주소: " + _data.From.AddrM + " " + _data.From.AddrD);
            add("전화: " + _data.From.Telno);
            add(rule);
            // The timestamp is taken when the lines are built, so each sheet shows the moment it
            // was printed.
            add("일시: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            add("고객: " + _data.To.Name + " (" + _data.To.Code1 + ")");
            add(rule);
            foreach (RentInfo rent in _data.Rents)
            {
                add(rent.PName + (rent.SeriesName == string.Empty ? string.Empty : " " + rent.SeriesName + " " + rent.SeriesNo));
                addAmount("  " + rent.RentDate + " ~ " + rent.ReturnDate, rent.Fee);
            }
            // The header already ends with a rule, so a second rule is added only when rent lines
            // came between.
            if (_data.Rents.Count > 0)
                add(rule);
            addAmount("수량", _data.Total.Qty);
            addAmount("금액", _data.Total.Amount);
            addAmount("할인", _data.Total.Dc);
            addAmount("선불금 사용", _data.Total.UsePoint);
            addAmount("입금액", _data.Total.DepositAmount);
            // The total is the one amount line printed in bold, so it is built directly instead of
            // through addAmount.
            lines.Add(new Line { Text = Pad("합계", _data.Total.Total.ToString("#,##0")), Bold = true });
            add(rule);
            addAmount("현재 미수금", _data.Total.Recvbl);
            addAmount("현재 연체료", _data.Total.Latefee);
            return lines;
        }

        /// <summary>
        /// 왼쪽 글과 오른쪽 값을 한 줄(42칸, 한글은 2칸)의 양 끝에 놓는다
        /// </summary>
        private static string Pad(string _left, string _right)
        {
            // The free space is 42 minus the widths of both texts as measured by
            // StringUtil.GetKoreanLength. For example, if "금액" measures 4 and "12,500" measures 6,
            // the padding is 32 spaces.
            int space = WIDTH - StringUtil.GetKoreanLength(_left) - StringUtil.GetKoreanLength(_right);
            // At least one space is kept, so a label and value wider than 42 columns still stay
            // apart, and the line then runs past 42.
            return _left + new string(' ', Math.Max(space, 1)) + _right;
        }

        /// <summary>
        /// 영수증 한 장의 내용
        /// </summary>
        public class PrintData
        {
            public int No;
            public FromInfo From;
            public ToInfo To;
            public List<RentInfo> Rents;
            public TotalInfo Total;

            /// <param name="_no">장 번호</param>
            public PrintData(int _no, FromInfo _from, ToInfo _to, List<RentInfo> _rents, TotalInfo _total)
            {
                No = _no;
                From = _from;
                To = _to;
                Rents = _rents;
                Total = _total;
            }
        }

        /// <summary>
        /// 가게(지점, office)
        /// </summary>
        public class FromInfo
        {
            public string CompSn, CompName, CeoName, AddrM, AddrD, BizStats, BizItem, Telno, Hpno, Faxno, Email;
        }

        /// <summary>
        /// 고객(customers)
        /// </summary>
        public class ToInfo
        {
            public string Code, Code1, Alias, Name, Ssn, AddrM, AddrD, Telno, Hpno, Faxno, Email, CustRemarks;
        }

        /// <summary>
        /// 대여 한 건: 대여료(Fee)와 그 가운데 받을 금액(Recvbl)
        /// </summary>
        public class RentInfo
        {
            public int Code;
            public string RentDate, ReturnDate, PName, SeriesName, SeriesNo, Remarks;
            public double Fee, Recvbl;

            public RentInfo()
            {
            }

            public RentInfo(int _code, string _rentDate, string _returnDate, string _pName, string _seriesName, string _seriesNo,
                double _fee, double _recvbl, string _remarks)
            {
                Code = _code;
                RentDate = _rentDate;
                ReturnDate = _returnDate;
                PName = _pName;
                SeriesName = _seriesName;
                SeriesNo = _seriesNo;
                Fee = _fee;
                Recvbl = _recvbl;
                Remarks = _remarks;
            }
        }

        /// <summary>
        /// 합계
        /// </summary>
        public class TotalInfo
        {
            public int Qty;
            public double Amount, Dc, Recvbl, Latefee, SavePoint, UsePoint, CurPoint, DepositAmount, Total;
        }
    }
}
