using DevExpress.Xpf.Grid;
using DevExpress.XtraPrinting;
using System;

namespace MjWpfControls
{
    /// <summary>
    /// 그리드 출력물에 대한 테이블 및 서로 다른 형식의 일반적인 정보를 포함 
    /// </summary>
    public class MjDataGridPrintContent
    {
        /// <summary>
        /// 셀 텍스트 줄바꿈 여부
        /// </summary>
        public bool bWorkWrap;

        /// <summary>
        /// Starts false in the constructor.
        /// </summary>
        public Boolean bSavePrintContentData { get; set; }


        /// <summary>
        /// 머리글 Top 내용을 정의
        /// </summary>
        public HeaderData Header_Top { get; set; }

        /// <summary>
        /// 머리글 내용을 정의
        /// </summary>
        public HeaderData Header { get; set; }

        /// <summary>
        /// 용지 가로 방향 여부
        /// </summary>
        public bool IsLandscape { get; set; }

        /// <summary>
        /// 페이지의 세로 길이 설정
        /// </summary>
        public int PageX { get; set; }

        /// <summary>
        /// 페이지의 가로 길이 설정
        /// </summary>
        public int PageY { get; set; }

        /// <summary>
        /// ( Landscape/Portrait) 용지 전체 페이지 설정
        /// <remarks>
        ///         new page after %d side will be printed<br/>
        ///         If it's 0, infinite number of wide page will be printed<br/>
        /// </remarks>
        /// </summary>
        public int AutoFitToPagesWidth { get; set; }

        /// <summary>
        /// 페이지 여백 설정
        /// </summary>
        public PageMargin Margin { get; set; }

        /// <summary>
        /// 그리드 행의 세로 정렬
        /// </summary>
        public MjVerticalAlignment Vertical { get; set; }

        /// <summary>
        /// Starts false in the constructor.
        /// </summary>
        public Boolean LeftHeaderOnly { get; set; }

        /// <summary>
        /// Footer을 표시 
        /// </summary>
        public Boolean PageFooterView { get; set; }

        /// <summary>
        /// 출력물의 테두리 설정 
        /// </summary>
        public XrBorder xrBorder { get; set; }

        /// <summary>
        /// Cell font size and line height are not set in the constructor, so they stay 0 until the
        /// caller assigns them.
        /// </summary>
        public float CellFontSize { get; set; }
        public float CellHeightSize { get; set; }
        public float TitleFontSize { get; set; }
        /// <summary>
        /// Print date is on and the printer name is empty by default.
        /// </summary>
        public bool bPrintDate { get; set; }
        public String sPrinterName { get; set; }
        public int iPrintNum { get; set; }
        /// <summary>
        /// Neither scale factor is set here, so both start at 0.
        /// </summary>
        public float fScaleFactor { get; set; }
        public float fFristScaleFactor { get; set; }


        /// <summary>
        /// Defaults: portrait, 40 on every margin, one page wide, word wrap on, footer shown,
        /// middle alignment, title size 20, header size 11, border width 1.
        /// </summary>
        public MjDataGridPrintContent()
        {
            Header = new HeaderData();
            Header.FontSize = 11;

            IsLandscape = false;
            // PageX and PageY start at 0.
            PageX = 0;
            PageY = 0;
            // The remarks say 0 means any number of pages wide, so 1 keeps the output to a single
            // page width.
            AutoFitToPagesWidth = 1;

            Margin = new PageMargin();
            Margin.Left = 40;
            Margin.Right = 40;
            Margin.Top = 40;
            Margin.Bottom = 40;

            LeftHeaderOnly = false;
            PageFooterView = true;

            xrBorder = new XrBorder();
            xrBorder.Width = 1;
            bWorkWrap = true;
            bSavePrintContentData = false;
            Vertical = MjVerticalAlignment.Middle;
            TitleFontSize = 20;
            Header.LeftTextAlignment = TextAlignment.TopLeft;
            Header.CenterTextAlignment = TextAlignment.TopCenter;
            Header.RightTextAlignment = TextAlignment.TopRight;
            bPrintDate = true;
            sPrinterName = "";
            iPrintNum = 0;
        }
        /// <summary>
        /// Creates Header_Top only on the first call; later calls keep the existing object and
        /// ignore the font size. The default font size is 0.
        /// </summary>
        public void IsUseHeaderTop(float _fontSize = 0)
        {
            if (Header_Top == null)
            {
                Header_Top = new HeaderData();
                Header_Top.FontSize = _fontSize;
                Header_Top.LeftTextAlignment = TextAlignment.TopLeft;
                Header_Top.CenterTextAlignment = TextAlignment.TopCenter;
                Header_Top.RightTextAlignment = TextAlignment.TopRight;
            }

        }

        /// <summary>
        /// Plain holder for header texts, alignments and font size; every text starts null.
        /// </summary>
        public class HeaderData
        {
            public String Title { get; set; }
            public String LeftText { get; set; }
            public String CenterText { get; set; }
            public Boolean LeftHTML { get; set; }
            public Boolean CenterHTML { get; set; }
            public Single FontSize { get; set; }
            public String RightText { get; set; }

            public TextAlignment LeftTextAlignment { get; set; }
            public TextAlignment CenterTextAlignment { get; set; }
            public TextAlignment RightTextAlignment { get; set; }
            public Boolean ShopOrderYn { get; set; }
        }

        /// <summary>
        /// 용지 여백을 정의
        /// </summary>
        public class PageMargin
        {
            /// <summary>
            /// 왼쪽 여백
            /// </summary>
            public int Left { get; set; }

            /// <summary>
            /// 오른쪽 여백
            /// </summary>
            public int Right { get; set; }

            /// <summary>
            /// 위쪽 여백
            /// </summary>
            public int Top { get; set; }

            /// <summary>
            /// 아래쪽 여백
            /// </summary>
            public int Bottom { get; set; }
        }

        /// <summary>
        /// Holds only the border width; the constructor sets it to 1.
        /// </summary>
        public class XrBorder
        {
            public Single Width { get; set; }
        }

    }
}
