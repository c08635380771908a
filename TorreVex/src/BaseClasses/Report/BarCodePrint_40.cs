/*
 * Builds an A4 sheet of barcode labels: each record of the DataTable fills one detail band holding
 * four label columns, each with a Code128 barcode bound to bcode_1 to bcode_4 and four optional
 * text rows around it. The constructor runs InitializeComponent, captures column widths from the
 * empty last table row, then setDetail binds the table and applies the settings string. For each
 * text row a pair of codes decides whether the row is deleted, shows two fields side by side, or
 * shows one field across the whole column. The setViewText overload must run before setResize,
 * because setResize widens the cells that the overload leaves behind. At print time
 * Detail_BeforePrint ends the page after each record whose "no" is a multiple of ten.
 */
using System;
using System.Data;
using System.Collections.Generic;

using DevExpress.Data.Filtering;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace TorreVex.BaseClasses.Report
{
    public partial class BarCodePrint_40 : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Semicolon-separated integer codes read in pairs: entries 0–1 drive the first text row,
        /// 2–3 the second, 4–5 the row below the barcodes and 6–7 the last; each pair applies to
        /// all four columns.
        /// </summary>
        private string m_sViewTextSettings;

        /// <summary>
        /// Width of one full label column, taken from the empty last row; by the designer weights
        /// this is about 400 of the table's 1900 units.
        /// </summary>
        private float m_defualtWidth;

        /// <summary>
        /// Width of the gap cell between columns, about 100 units by the same weights.
        /// </summary>
        private float m_defualtWidth2;

        /// <summary>
        /// Height in tenths of a millimetre (27 mm); it replaces the designer's 352 once the
        /// settings are applied.
        /// </summary>
        private const float m_detailSize = 270;

        /// <summary>
        /// A page break follows each record whose "no" is a multiple of this.
        /// </summary>
        private const int m_iPageMaxRow = 10;

        public BarCodePrint_40(DataTable _dt, string _sViewTextSettings)
        {
            InitializeComponent();

            // Read right after InitializeComponent, before any cell is removed or resized, so both
            // widths come from the designer layout.
            m_defualtWidth = deFaultSizeCell.WidthF;
            m_defualtWidth2 = deFaultSizeCell2.WidthF;

            m_sViewTextSettings = _sViewTextSettings;
            setDetail(_dt);
        }

        private void setDetail(DataTable _dt)
        {
            // Set first, because every binding made afterwards refers to this.DataSource.
            this.DataSource = _dt;

            setViewText();

            // The barcodes are bound whatever the text settings say.
            xrBarCode1.DataBindings.Add("Text", this.DataSource, "bcode_1");
            xrBarCode2.DataBindings.Add("Text", this.DataSource, "bcode_2");
            xrBarCode3.DataBindings.Add("Text", this.DataSource, "bcode_3");
            xrBarCode4.DataBindings.Add("Text", this.DataSource, "bcode_4");
        }

        private void setViewText()
        {
            // A non-null string needs at least eight integer entries, or Split or int.Parse
            // throws. An empty string binds no text and keeps every row, with the band at 270.
            if (m_sViewTextSettings != string.Empty)
            {
                string[] arr = m_sViewTextSettings.Split(new char[] { ';' });

                if (arr.Length != 0)
                {
                    // The tag "1" to "4" picks the field suffix, so the first column binds name_1,
                    // bcode_1 and so on; each row reuses its own code pair in all four columns.
                    setViewText(xrTableRow1, xrCell1_1, xrCell1_2, int.Parse(arr[0]), int.Parse(arr[1]), "1");
                    setViewText(xrTableRow2, xrCell2_1, xrCell2_2, int.Parse(arr[2]), int.Parse(arr[3]), "1");
                    setViewText(xrTableRow4, xrCell3_1, xrCell3_2, int.Parse(arr[4]), int.Parse(arr[5]), "1");
                    setViewText(xrTableRow5, xrCell4_1, xrCell4_2, int.Parse(arr[6]), int.Parse(arr[7]), "1");

                    setViewText(xrTableRow1, xrCell1_3, xrCell1_4, int.Parse(arr[0]), int.Parse(arr[1]), "2");
                    setViewText(xrTableRow2, xrCell2_3, xrCell2_4, int.Parse(arr[2]), int.Parse(arr[3]), "2");
                    setViewText(xrTableRow4, xrCell3_3, xrCell3_4, int.Parse(arr[4]), int.Parse(arr[5]), "2");
                    setViewText(xrTableRow5, xrCell4_3, xrCell4_4, int.Parse(arr[6]), int.Parse(arr[7]), "2");

                    setViewText(xrTableRow1, xrCell1_5, xrCell1_6, int.Parse(arr[0]), int.Parse(arr[1]), "3");
                    setViewText(xrTableRow2, xrCell2_5, xrCell2_6, int.Parse(arr[2]), int.Parse(arr[3]), "3");
                    setViewText(xrTableRow4, xrCell3_5, xrCell3_6, int.Parse(arr[4]), int.Parse(arr[5]), "3");
                    setViewText(xrTableRow5, xrCell4_5, xrCell4_6, int.Parse(arr[6]), int.Parse(arr[7]), "3");

                    setViewText(xrTableRow1, xrCell1_7, xrCell1_8, int.Parse(arr[0]), int.Parse(arr[1]), "4");
                    setViewText(xrTableRow2, xrCell2_7, xrCell2_8, int.Parse(arr[2]), int.Parse(arr[3]), "4");
                    setViewText(xrTableRow4, xrCell3_7, xrCell3_8, int.Parse(arr[4]), int.Parse(arr[5]), "4");
                    setViewText(xrTableRow5, xrCell4_7, xrCell4_8, int.Parse(arr[6]), int.Parse(arr[7]), "4");

                    // Runs only after every text cell is bound, since it resizes the cells that
                    // remain after the left ones were removed.
                    setResize(xrTableRow1, int.Parse(arr[0]), int.Parse(arr[1]));
                    setResize(xrTableRow2, int.Parse(arr[2]), int.Parse(arr[3]));
                    setResize(xrTableRow4, int.Parse(arr[4]), int.Parse(arr[5]));
                    setResize(xrTableRow5, int.Parse(arr[6]), int.Parse(arr[7]));

                    Detail.HeightF = m_detailSize;
                }
            }
            else
            {
                Detail.HeightF = m_detailSize;
            }
        }

        /// <summary>
        /// A zero pair deletes the row from the table. A pair with exactly one positive code gives
        /// each column's remaining cell the full column width and resets the gap cell after it, so
        /// one text spans the column; the eighth cell has no gap after it. Two positive codes, or
        /// any negative code, leave the row as designed.
        /// </summary>
        private void setResize(XRTableRow _row, int _case, int _case2)
        {
            if (_case == 0 && _case2 == 0)
            {
                xrTable1.DeleteRow(_row);
            }
            else if (_case > 0 && _case2 == 0 || _case == 0 && _case2 > 0)
            {
                // Rows are matched by their designer Name.
                if (_row.Name == "xrTableRow1")
                {
                    xrCell1_2.WidthF = m_defualtWidth;
                    xrCell1_2.NextCell.WidthF = m_defualtWidth2;
                    xrCell1_4.WidthF = m_defualtWidth;
                    xrCell1_4.NextCell.WidthF = m_defualtWidth2;
                    xrCell1_6.WidthF = m_defualtWidth;
                    xrCell1_6.NextCell.WidthF = m_defualtWidth2;
                    xrCell1_8.WidthF = m_defualtWidth;
                }
                else if (_row.Name == "xrTableRow2")
                {
                    xrCell2_2.WidthF = m_defualtWidth;
                    xrCell2_2.NextCell.WidthF = m_defualtWidth2;
                    xrCell2_4.WidthF = m_defualtWidth;
                    xrCell2_4.NextCell.WidthF = m_defualtWidth2;
                    xrCell2_6.WidthF = m_defualtWidth;
                    xrCell2_6.NextCell.WidthF = m_defualtWidth2;
                    xrCell2_8.WidthF = m_defualtWidth;
                }
                else if (_row.Name == "xrTableRow4")
                {
                    xrCell3_2.WidthF = m_defualtWidth;
                    xrCell3_2.NextCell.WidthF = m_defualtWidth2;
                    xrCell3_4.WidthF = m_defualtWidth;
                    xrCell3_4.NextCell.WidthF = m_defualtWidth2;
                    xrCell3_6.WidthF = m_defualtWidth;
                    xrCell3_6.NextCell.WidthF = m_defualtWidth2;
                    xrCell3_8.WidthF = m_defualtWidth;
                }
                else if (_row.Name == "xrTableRow5")
                {
                    xrCell4_2.WidthF = m_defualtWidth;
                    xrCell4_2.NextCell.WidthF = m_defualtWidth2;
                    xrCell4_4.WidthF = m_defualtWidth;
                    xrCell4_4.NextCell.WidthF = m_defualtWidth2;
                    xrCell4_6.WidthF = m_defualtWidth;
                    xrCell4_6.NextCell.WidthF = m_defualtWidth2;
                    xrCell4_8.WidthF = m_defualtWidth;
                }
            }
        }

        /// <summary>
        /// Codes 1 to 6 select name_, bcode_, price_, publisher_, author_ or user_define1_ plus the
        /// column suffix; any other code binds nothing. Example in column "2": (3,0) removes the
        /// left cell and binds price_2 left-aligned in the right cell, (0,3) binds it
        /// right-aligned, and (1,5) binds name_2 left and author_2 right.
        /// </summary>
        private void setViewText(XRTableRow _row, XRTableCell _cell, XRTableCell _cell2, int _case, int _case2, string _BindingNum)
        {
            if (_case == 0 && _case2 == 0)
            {
                // Nothing is bound here; setResize later deletes the whole row.
                return;
            }
            else if (_case > 0 && _case2 == 0 || _case == 0 && _case2 > 0)
            {
                // One text cell per column remains, and setResize later widens it to the column
                // width.
                _row.Cells.Remove(_cell);

                int iCase = 0;

                if (_case > 0)
                {
                    iCase = _case;
                    _cell2.TextAlignment = TextAlignment.TopLeft;
                }
                else
                {
                    iCase = _case2;
                    _cell2.TextAlignment = TextAlignment.TopRight;
                }

                // A code outside 1 to 6 still removes the cell and sets the alignment, but binds
                // no field.
                switch (iCase)
                {
                    case 1: // 이름
                        _cell2.DataBindings.Add("Text", this.DataSource, "name_" + _BindingNum);
                        break;
                    case 2: // 바코드
                        _cell2.DataBindings.Add("Text", this.DataSource, "bcode_" + _BindingNum);
                        break;
                    case 3: // 가격
                        _cell2.DataBindings.Add("Text", this.DataSource, "price_" + _BindingNum);
                        break;
                    case 4: // 출판사
                        _cell2.DataBindings.Add("Text", this.DataSource, "publisher_" + _BindingNum);
                        break;
                    case 5: // 저자
                        _cell2.DataBindings.Add("Text", this.DataSource, "author_" + _BindingNum);
                        break;
                    case 6: // 사용자정의
                        _cell2.DataBindings.Add("Text", this.DataSource, "user_define1_" + _BindingNum);
                        break;
                }
            }
            else if (_case > 0 && _case2 > 0)
            {
                // Both cells are kept; the right cell keeps its designer top-right alignment.
                switch (_case)
                {
                    case 1: // 이름
                        _cell.DataBindings.Add("Text", this.DataSource, "name_" + _BindingNum);
                        break;
                    case 2: // 바코드
                        _cell.DataBindings.Add("Text", this.DataSource, "bcode_" + _BindingNum);
                        break;
                    case 3: // 가격
                        _cell.DataBindings.Add("Text", this.DataSource, "price_" + _BindingNum);
                        break;
                    case 4: // 출판사
                        _cell.DataBindings.Add("Text", this.DataSource, "publisher_" + _BindingNum);
                        break;
                    case 5: // 저자
                        _cell.DataBindings.Add("Text", this.DataSource, "author_" + _BindingNum);
                        break;
                    case 6: // 사용자정의
                        _cell.DataBindings.Add("Text", this.DataSource, "user_define1_" + _BindingNum);
                        break;
                }

                switch (_case2)
                {
                    case 1: // 이름
                        _cell2.DataBindings.Add("Text", this.DataSource, "name_" + _BindingNum);
                        break;
                    case 2: // 바코드
                        _cell2.DataBindings.Add("Text", this.DataSource, "bcode_" + _BindingNum);
                        break;
                    case 3: // 가격
                        _cell2.DataBindings.Add("Text", this.DataSource, "price_" + _BindingNum);
                        break;
                    case 4: // 출판사
                        _cell2.DataBindings.Add("Text", this.DataSource, "publisher_" + _BindingNum);
                        break;
                    case 5: // 저자
                        _cell2.DataBindings.Add("Text", this.DataSource, "author_" + _BindingNum);
                        break;
                    case 6: // 사용자정의
                        _cell2.DataBindings.Add("Text", this.DataSource, "user_define1_" + _BindingNum);
                        break;
                }
            }
        }

        private void Detail_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // GetCurrentRow returns the record now printing, which is a DataRowView because the
            // source is a DataTable.
            DataRow dr = ((DataRowView)GetCurrentRow()).Row;

            // Example: no 10 or 20 leaves remainder 0, so the page ends after that band, while no
            // 11 prints with no break. This runs for every record and replaces the designer's
            // BeforeBandExceptFirstEntry setting.
            if (GMod.ConvertToInt(dr["no"].ToString())%m_iPageMaxRow == 0)
            {
                Detail.PageBreak = PageBreak.AfterBandExceptLastEntry;
            }
            else
            {
                Detail.PageBreak = PageBreak.None;
            }
        }
    }
}
