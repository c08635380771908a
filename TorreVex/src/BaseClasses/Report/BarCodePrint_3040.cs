/*
 * Builds a printable sheet of Code 128 barcode labels from a DataTable, with four labels across
 * each detail band and up to four text rows around the barcodes. The constructor records reference
 * widths, then setDetail binds the data. A semicolon-separated settings string chooses, for each
 * text row, which field fills the left and right cell of every label, and rows with no choice are
 * deleted. Each DataTable row must carry fields suffixed _1 to _4, one for each label position.
 * While printing, Detail_BeforePrint sets a page break after every row whose no is a multiple of
 * ten.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraReports.UI;
using MjLib;

namespace TorreVex.BaseClasses.Report
{
    public partial class BarCodePrint_3040 : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Takes the label data and the view-text settings string; setViewText describes how that
        /// string is read.
        /// </summary>
        public BarCodePrint_3040(DataTable _dt, string _sViewTextSettings)
        {
            InitializeComponent();

            // Widths are read from the row-6 reference cells after InitializeComponent and before
            // setDetail, because setResize uses them to rebuild rows once a cell has been removed;
            // row 6 itself is never altered.
            m_defualtWidth = deFaultSizeCell.WidthF;
            m_defualtWidth2 = deFaultSizeCell2.WidthF;

            m_sViewTextSettings = _sViewTextSettings;

            setDetail(_dt);
        }

        /// <summary>
        /// DataSource is set first because every binding below passes this.DataSource.
        /// </summary>
        private void setDetail(DataTable _dt)
        {
            this.DataSource = _dt;

            setViewText();

            // Each barcode column binds to its own field, bcode_1 to bcode_4, and the designer
            // sets null values to be suppressed and shrunk.
            this.xrBarCode1.DataBindings.Add("Text", this.DataSource, "bcode_1");
            this.xrBarCode2.DataBindings.Add("Text", this.DataSource, "bcode_2");
            this.xrBarCode3.DataBindings.Add("Text", this.DataSource, "bcode_3");
            this.xrBarCode4.DataBindings.Add("Text", this.DataSource, "bcode_4");

        }
        //ViewText 설정 및 줄맞춤
        private void setViewText()
        {
            // An empty string leaves all four text rows unbound, with the Detail band at 270.
            // A null string is not caught here and fails on Split.
            if (m_sViewTextSettings != string.Empty)
            {
                // The string needs at least eight integer entries, read as four pairs: entries 0-1
                // for the top row, 2-3 for the second, 4-5 for the row below the barcodes and 6-7
                // for the last. Fewer entries throw on indexing, and a non-number throws in
                // int.Parse. Example: "1;3;0;2;0;0;4;0".
                string[] vsettings = m_sViewTextSettings.Split(';');
                if (vsettings.Length > 0)
                {
                    // All cell bindings run before any setResize, because setResize can delete a
                    // row and can only resize cells after setViewText has removed the unused one.
                    setViewText(xrTableRow1, xrCell1_1, xrCell1_2, int.Parse(vsettings[0]), int.Parse(vsettings[1]), "1");
                    setViewText(xrTableRow2, xrCell2_1, xrCell2_2, int.Parse(vsettings[2]), int.Parse(vsettings[3]), "1");
                    setViewText(xrTableRow4, xrCell3_1, xrCell3_2, int.Parse(vsettings[4]), int.Parse(vsettings[5]), "1");
                    setViewText(xrTableRow5, xrCell4_1, xrCell4_2, int.Parse(vsettings[6]), int.Parse(vsettings[7]), "1");

                    // The same pair applies to all four label positions of a row; only the field
                    // suffix changes, so column 2 reads name_2, bcode_2 and so on.
                    setViewText(xrTableRow1, xrCell1_3, xrCell1_4, int.Parse(vsettings[0]), int.Parse(vsettings[1]), "2");
                    setViewText(xrTableRow2, xrCell2_3, xrCell2_4, int.Parse(vsettings[2]), int.Parse(vsettings[3]), "2");
                    setViewText(xrTableRow4, xrCell3_3, xrCell3_4, int.Parse(vsettings[4]), int.Parse(vsettings[5]), "2");
                    setViewText(xrTableRow5, xrCell4_3, xrCell4_4, int.Parse(vsettings[6]), int.Parse(vsettings[7]), "2");

                    setViewText(xrTableRow1, xrCell1_5, xrCell1_6, int.Parse(vsettings[0]), int.Parse(vsettings[1]), "3");
                    setViewText(xrTableRow2, xrCell2_5, xrCell2_6, int.Parse(vsettings[2]), int.Parse(vsettings[3]), "3");
                    setViewText(xrTableRow4, xrCell3_5, xrCell3_6, int.Parse(vsettings[4]), int.Parse(vsettings[5]), "3");
                    setViewText(xrTableRow5, xrCell4_5, xrCell4_6, int.Parse(vsettings[6]), int.Parse(vsettings[7]), "3");

                    setViewText(xrTableRow1, xrCell1_7, xrCell1_8, int.Parse(vsettings[0]), int.Parse(vsettings[1]), "4");
                    setViewText(xrTableRow2, xrCell2_7, xrCell2_8, int.Parse(vsettings[2]), int.Parse(vsettings[3]), "4");
                    setViewText(xrTableRow4, xrCell3_7, xrCell3_8, int.Parse(vsettings[4]), int.Parse(vsettings[5]), "4");
                    setViewText(xrTableRow5, xrCell4_7, xrCell4_8, int.Parse(vsettings[6]), int.Parse(vsettings[7]), "4");

                    // Rows whose pair is 0;0 are removed here. Row 3, which holds the barcodes,
                    // and row 6 are never passed in.
                    setResize(xrTableRow1, int.Parse(vsettings[0]), int.Parse(vsettings[1]));
                    setResize(xrTableRow2, int.Parse(vsettings[2]), int.Parse(vsettings[3]));
                    setResize(xrTableRow4, int.Parse(vsettings[4]), int.Parse(vsettings[5]));
                    setResize(xrTableRow5, int.Parse(vsettings[6]), int.Parse(vsettings[7]));

                    // The height is fixed at 270 whatever rows remain. Ten bands take 2700, which
                    // fits the A4 page height of 2970 less the 130 top margin.
                    Detail.HeightF = m_detailSize;
                }
            }
            else
            {
                Detail.HeightF = m_detailSize;
            }
        }

        /// <summary>
        /// When both codes are zero, the row is dropped from the table. When exactly one is set,
        /// setViewText has already removed the first cell of each pair, leaving seven cells, so
        /// each surviving text cell gets the label column width and each following spacer gets the
        /// spacer width. When both are set, nothing changes, because each pair's designer weights
        /// (0.2612 + 0.2612) already add up to the barcode cell's 0.5224.
        /// </summary>
        private void setResize(XRTableRow _row, int _case, int _case2)
        {
            if (_case == 0 && _case2 == 0)
            {
                xrTable1.DeleteRow(_row);
                return;
            }

            if (_case > 0 && _case2 == 0 || _case == 0 && _case2 > 0)
            {
                // Rows are matched by their designer name; any other row is left as is.
                if (_row.Name == "xrTableRow1")
                {
                    xrCell1_2.WidthF = m_defualtWidth;
                    // After the removal, the NextCell of xrCell1_2 is the spacer xrTableCell11.
                    // The last cell of a row has no spacer after it.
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

        //ViewText 설정 0:없음, 1:책이름, 2:바코드, 3:정가 , 4:출판사, 5:저자, 6:비고
        private void setViewText(XRTableRow _row, XRTableCell _cell, XRTableCell _cell2, int _case, int _case2, string _BindingNum)
        {
            // Binds one label's pair of text cells. Codes 1 to 6 pick the field prefix and
            // _BindingNum picks its suffix; any other positive code binds nothing. A negative code
            // matches none of the branches, so the pair stays untouched. When both codes are zero,
            // the method returns at once and leaves the row for setResize to delete.
            if (_case == 0 && _case2 == 0)
            {
                return;
            }

            // When exactly one code is set, the first cell is removed so the second takes its
            // place. It is aligned left when the left code was set and right when the right one
            // was. Example: pair 0;2 with _BindingNum "3" leaves only _cell2, right-aligned and
            // bound to bcode_3.
            if (_case > 0 && _case2 == 0 || _case == 0 && _case2 > 0)
            {
                _row.Cells.Remove(_cell);
                int temp = 0;
                if (_case > 0) //앞셀이 있으면 왼쪽정렬
                {
                    temp = _case;
                    _cell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
                }
                else
                {
                    temp = _case2;
                    _cell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
                }

                switch (temp)
                {
                    case 1: //books_name
                        _cell2.DataBindings.Add("Text", this.DataSource, "name_" + _BindingNum);
                        break;
                    case 2: //bar_code
                        _cell2.DataBindings.Add("Text", this.DataSource, "bcode_" + _BindingNum);
                        break;
                    case 3: //books_price
                        _cell2.DataBindings.Add("Text", this.DataSource, "price_" + _BindingNum);
                        break;
                    case 4: //company_name
                        _cell2.DataBindings.Add("Text", this.DataSource, "publisher_" + _BindingNum);
                        break;
                    case 5: //auther_name
                        _cell2.DataBindings.Add("Text", this.DataSource, "author_" + _BindingNum);
                        break;
                    case 6: //user_define1
                        _cell2.DataBindings.Add("Text", this.DataSource, "user_define1_" + _BindingNum);
                        break;
                }
                return;
            }

            // When both codes are set, each cell gets its own field and keeps its designer
            // alignment, which is TopRight for the second cell. Equal codes bind the same field to
            // both cells.
            if (_case > 0 && _case2 > 0)
            {
                switch (_case)
                {
                    case 1: //books_name
                        _cell.DataBindings.Add("Text", this.DataSource, "name_" + _BindingNum);
                        break;
                    case 2: //bar_code
                        _cell.DataBindings.Add("Text", this.DataSource, "bcode_" + _BindingNum);
                        break;
                    case 3: //books_price
                        _cell.DataBindings.Add("Text", this.DataSource, "price_" + _BindingNum);
                        break;
                    case 4: //company_name
                        _cell.DataBindings.Add("Text", this.DataSource, "publisher_" + _BindingNum);
                        break;
                    case 5: //auther_name
                        _cell.DataBindings.Add("Text", this.DataSource, "author_" + _BindingNum);
                        break;
                    case 6: //user_define1
                        _cell.DataBindings.Add("Text", this.DataSource, "user_define1_" + _BindingNum);
                        break;
                }

                switch (_case2)
                {
                    case 1: //books_name
                        _cell2.DataBindings.Add("Text", this.DataSource, "name_" + _BindingNum);
                        break;
                    case 2: //bar_code
                        _cell2.DataBindings.Add("Text", this.DataSource, "bcode_" + _BindingNum);
                        break;
                    case 3: //books_price
                        _cell2.DataBindings.Add("Text", this.DataSource, "price_" + _BindingNum);
                        break;
                    case 4: //company_name
                        _cell2.DataBindings.Add("Text", this.DataSource, "publisher_" + _BindingNum);
                        break;
                    case 5: //auther_name
                        _cell2.DataBindings.Add("Text", this.DataSource, "author_" + _BindingNum);
                        break;
                    case 6: //user_define1
                        _cell2.DataBindings.Add("Text", this.DataSource, "user_define1_" + _BindingNum);
                        break;
                }
                return;
            }
        }

        /// <summary>
        /// Labels per page: a page break follows each row whose no is a multiple of this value.
        /// </summary>
        const int m_iPageMaxRow = 10;
        /// <summary>
        /// Detail band height in tenths of a millimetre, applied by setViewText.
        /// </summary>
        const float m_detailSize = 270f;

        String m_sViewTextSettings;

        /// <summary>
        /// Widths of the row-6 reference cells: one label column and one spacer column.
        /// </summary>
        float m_defualtWidth;
        float m_defualtWidth2;
      
        private void Detail_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Replaces the designer's BeforeBandExceptFirstEntry for each row. With no = 10 or 20,
            // the band ends its page unless it is the last entry; any other value prints on. The
            // cast needs DataSource to be a DataTable, as setDetail sets it.
            if (GMod.ConvertToInt(((DataRowView)GetCurrentRow()).Row["no"].ToString()) % m_iPageMaxRow == 0)
            {
                Detail.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBandExceptLastEntry;
            }
            else
            {
                Detail.PageBreak = DevExpress.XtraReports.UI.PageBreak.None;
            }
        }
    }
}
