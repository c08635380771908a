using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TorreVex.BaseClasses
{
    /// <summary>
    /// 출력 미리보기. 문서(Document)는 쪽(PrintPage)의 묶음이고, 쪽에는 Border(...)로 만든 글상자를 mm 단위 위치에 넣는다(AddBorder).
    /// DrawPage가 현재 쪽을 pageCanvas에 그려 보이고, [인쇄]는 모든 쪽을 m_PrintName의 Windows 프린터(비었으면 기본 프린터)로 보낸다.
    /// m_bPreviewSkip이면 창을 보이지 않고 바로 인쇄하고 닫는다. m_bRcptPrint이면 m_iPrintSheetCount장씩 찍는다.
    /// </summary>
    public class PrintPreviewWindow : Window
    {
        private const double MM = 96 / 25.4;

        public Canvas pageCanvas = new Canvas { Background = Brushes.White, Margin = new Thickness(10) };
        public PrintDocument Document;

        public string m_PrintName = string.Empty;
        public int m_iPrintSheetCount = 1;
        public bool m_bRcptPrint;
        public bool m_bPreviewSkip;
        public int m_PageCount = 1;

        private bool m_bRoll;

        /// <param name="_bRoll">true: 영수증 용지(폭 80mm, 길이는 내용만큼), false: A4</param>
        public PrintPreviewWindow(bool _bRoll)
        {
            m_bRoll = _bRoll;
            InitializeDocument();

            Title = "출력 미리보기";
            Width = 480;
            Height = 700;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            Button btnPrint = new Button { Content = "인쇄", Width = 80, Margin = new Thickness(2) };
            Button btnClose = new Button { Content = "닫기", Width = 80, Margin = new Thickness(2), IsCancel = true };
            btnPrint.Click += (s, e) => { Print(); Close(); };
            btnClose.Click += (s, e) => Close();

            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(btnPrint);
            buttons.Children.Add(btnClose);
            DockPanel.SetDock(buttons, Dock.Top);

            DockPanel panel = new DockPanel();
            panel.Children.Add(buttons);
            panel.Children.Add(new ScrollViewer { Content = pageCanvas, HorizontalScrollBarVisibility = ScrollBarVisibility.Auto, Background = Brushes.Gray });
            Content = panel;

            Loaded += (s, e) =>
            {
                if (m_bPreviewSkip)
                {
                    Print();
                    Close();
                }
            };
        }

        /// <summary>
        /// m_PageCount쪽의 빈 문서를 만든다(첫 쪽이 현재 쪽)
        /// </summary>
        public void InitializeDocument()
        {
            Document = new PrintDocument(m_PageCount, m_bRoll ? 80 : 210, m_bRoll ? 0 : 297);
        }

        /// <summary>
        /// 글상자 하나(위치와 크기는 mm, 글자 크기는 1/96인치). 글꼴은 굴림체(고정폭, 한글 2칸): 공백으로 맞춘 영수증 칸이 맞는다.
        /// </summary>
        /// <param name="_bBold">굵게</param>
        /// <param name="_bItalic">기울임</param>
        /// <param name="_bUnderline">밑줄</param>
        /// <param name="_bNoLine">테두리 선을 긋지 않는다</param>
        /// <param name="_bClip">상자 밖으로 나가는 글자를 자른다</param>
        /// <param name="_tag">상자의 이름(Tag)</param>
        /// <param name="_vAlign">글의 세로 정렬</param>
        /// <param name="_padLeft">왼쪽 안쪽 여백(mm)</param>
        /// <param name="_padRight">오른쪽 안쪽 여백(mm)</param>
        /// <param name="_format">_bNumber일 때 숫자의 형식</param>
        /// <param name="_bNumber">글이 숫자다: _format으로 보인다</param>
        /// <param name="_bZeroBlank">숫자 0은 비워 둔다</param>
        public PrintBorder Border(double _x, double _y, double _w, double _h, string _text, Color _color, double _size,
            TextAlignment _align = TextAlignment.Left, bool _bBold = false, bool _bItalic = false, bool _bUnderline = false,
            bool _bNoLine = true, bool _bClip = true, string _tag = "", VerticalAlignment _vAlign = VerticalAlignment.Center,
            int _padLeft = 0, int _padRight = 0, string _format = "0", bool _bNumber = false, bool _bZeroBlank = false)
        {
            double number;
            if (_bNumber && double.TryParse(_text, NumberStyles.Any, CultureInfo.CurrentCulture, out number))
                _text = (_bZeroBlank && number == 0) ? string.Empty : number.ToString(_format);

            return new PrintBorder(_x, _y, _w, _h, () =>
            {
                Brush brush = new SolidColorBrush(_color);
                TextBlock text = new TextBlock
                {
                    Text = _text,
                    FontFamily = new FontFamily("GulimChe"),
                    Foreground = brush,
                    FontSize = _size,
                    TextAlignment = _align,
                    VerticalAlignment = _vAlign,
                    FontWeight = _bBold ? FontWeights.Bold : FontWeights.Normal,
                    FontStyle = _bItalic ? FontStyles.Italic : FontStyles.Normal,
                    TextDecorations = _bUnderline ? TextDecorations.Underline : null,
                    Margin = new Thickness(_padLeft * MM, 0, _padRight * MM, 0),
                };
                return new System.Windows.Controls.Border
                {
                    Width = _w * MM,
                    Height = _h * MM,
                    Child = text,
                    Tag = _tag,
                    ClipToBounds = _bClip,
                    BorderBrush = brush,
                    BorderThickness = new Thickness(_bNoLine ? 0 : 1),
                };
            });
        }

        /// <summary>
        /// 현재 쪽을 미리보기에 그린다
        /// </summary>
        public void DrawPage()
        {
            Canvas page = Document.CurrentPage;
            pageCanvas.Children.Clear();
            pageCanvas.Children.Add(page);
            pageCanvas.Width = page.Width;
            pageCanvas.Height = page.Height;
        }

        /// <summary>
        /// 모든 쪽을 프린터로 보낸다(m_bRcptPrint이면 m_iPrintSheetCount장씩)
        /// </summary>
        private void Print()
        {
            PrintDialog dlg = new PrintDialog();
            if (!string.IsNullOrEmpty(m_PrintName))
            {
                PrintQueue queue = new LocalPrintServer()
                    .GetPrintQueues(new[] { EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections })
                    .FirstOrDefault(q => q.FullName == m_PrintName);
                if (queue != null)
                    dlg.PrintQueue = queue;
            }

            int copies = m_bRcptPrint ? m_iPrintSheetCount : 1;
            for (int i = 0; i < copies; i++)
            {
                foreach (PrintPage page in Document.Pages)
                {
                    Canvas canvas = page;
                    Size size = new Size(canvas.Width, canvas.Height);
                    canvas.Measure(size);
                    canvas.Arrange(new Rect(size));
                    canvas.UpdateLayout();
                    dlg.PrintVisual(canvas, Title);
                }
            }
        }

        /// <summary>
        /// 글상자: mm 단위 위치와 그릴 때마다 새로 만드는 Border
        /// </summary>
        public class PrintBorder
        {
            public double X, Y, W, H;
            private Func<System.Windows.Controls.Border> m_create;

            public PrintBorder(double _x, double _y, double _w, double _h, Func<System.Windows.Controls.Border> _create)
            {
                X = _x;
                Y = _y;
                W = _w;
                H = _h;
                m_create = _create;
            }

            public System.Windows.Controls.Border Create()
            {
                return m_create();
            }
        }

        /// <summary>
        /// 쪽: 글상자의 목록. 그림이 필요한 곳에서 Canvas(또는 그 Canvas를 담은 StackPanel, Grid)로 새로 그려지고, 정수로는 쪽 번호(0부터)다.
        /// </summary>
        public class PrintPage : List<PrintBorder>
        {
            public int Index;
            private double m_width, m_height;

            public PrintPage(int _index, double _width, double _height)
            {
                Index = _index;
                m_width = _width;
                m_height = _height;
            }

            /// <summary>
            /// 쪽 크기의 흰 Canvas에 글상자를 놓는다. 높이가 0인 쪽(영수증 용지)은 내용의 아래 끝에 5mm를 더한 길이다.
            /// </summary>
            private Canvas Draw()
            {
                double height = m_height > 0 ? m_height : (Count == 0 ? 0 : this.Max(b => b.Y + b.H)) + 5;
                Canvas canvas = new Canvas { Width = m_width * MM, Height = height * MM, Background = Brushes.White };
                foreach (PrintBorder b in this)
                {
                    System.Windows.Controls.Border border = b.Create();
                    Canvas.SetLeft(border, b.X * MM);
                    Canvas.SetTop(border, b.Y * MM);
                    canvas.Children.Add(border);
                }
                return canvas;
            }

            public static implicit operator Canvas(PrintPage _page) { return _page.Draw(); }
            public static implicit operator StackPanel(PrintPage _page) { return new StackPanel { Children = { _page.Draw() } }; }
            public static implicit operator Grid(PrintPage _page) { return new Grid { Children = { _page.Draw() } }; }
            public static implicit operator int(PrintPage _page) { return _page.Index; }
        }

        /// <summary>
        /// 문서: 쪽들과 현재 쪽(AddBorder가 채우는 쪽)
        /// </summary>
        public class PrintDocument
        {
            public List<PrintPage> Pages = new List<PrintPage>();
            public int CurrentPageIndex { get; set; }

            public PrintDocument(int _pageCount, double _width, double _height)
            {
                for (int i = 0; i < Math.Max(_pageCount, 1); i++)
                    Pages.Add(new PrintPage(i, _width, _height));
            }

            public PrintPage CurrentPage
            {
                get { return Pages[CurrentPageIndex]; }
            }

            public void AddBorder(PrintBorder _border)
            {
                CurrentPage.Add(_border);
            }
        }
    }
}
