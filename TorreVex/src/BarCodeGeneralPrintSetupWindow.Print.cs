/*
 * Prints barcode labels for one product straight to the barcode printer, with no preview. It first
 * checks the saved paper choice, then lets the user pick a product and a label count. The labels
 * are laid out four to a row in a DataTable, and that table is handed, with the saved extra-print
 * text, to the report that matches the paper. The saved left and top offsets are added to the
 * report's margins before the document is built.
 */
using System;
using System.Data;
using System.Windows;
using DevExpress.Xpf.Printing;
using DevExpress.XtraReports.UI;
using MjLib;
using MjWpfForms;
using MySqlConnector;
using TorreVex.BaseClasses;
using TorreVex.BaseClasses.Report;

namespace TorreVex
{
    /// <summary>
    /// 바코드 라벨 인쇄: 상품 검색창에서 고른 상품의 라벨을, 저장된 설정(용지, 여백, 기타 출력 항목, 바코드 프린터)으로 인쇄한다.
    /// </summary>
    public partial class BarCodeGeneralPrintSetupWindow
    {
        /// <summary>
        /// 라벨 양식(BarCodePrint_*)의 한 줄 라벨 수
        /// </summary>
        private const int LABELS_PER_LINE = 4;

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            // 라벨 양식은 한 줄 4칸, 한 쪽 10줄이다: 4 * 10 용지(40x23mm는 BarCodePrint_40, 40x22mm는 BarCodePrint_3040)만 인쇄한다.
            int paper = int.Parse(GVar.ConfigPC.GetValue("일반바코드프린터_Custom용지", "1"));
            // Only saved values 0 and 2 pass. The default "1", used when nothing was ever saved,
            // is refused, so a paper has to be saved first.
            if (paper != 0 && paper != 2)
            {
                MsgBox.ShowInformation(this, "40칸(4 * 10) 라벨 용지만 인쇄할 수 있습니다. 용지를 바꾸어 저장하여 주십시오.", Title);
                return;
            }

            ProductFindWindow win = new ProductFindWindow(new ProductFindWindow.Params(""));
            DataTable found = win.GetResultTable();
            // The find window is shown only when its search on empty text found rows and has not
            // already settled on one. Otherwise it is closed unshown and its result, which may be
            // null, is read directly.
            if (win.GetResultRow() == null && found != null && found.Rows.Count > 0)
            {
                win.Owner = this;
                win.ShowDialog();
            }
            else
            {
                win.Close();
            }
            DataRow prod = win.GetResultRow();
            if (prod == null)
                return;

            // A fractional count is cut toward zero later by the int cast, so 2.7 prints 2 labels;
            // a cancel or anything below 1 prints nothing.
            double? count = InputBox.ShowNumeric(this, "인쇄할 라벨 수를 입력하여 주십시오.", 1);
            if (count == null || count < 1)
                return;

            // 금액은 상품의 대여료(fees)
            DataTable fee = GVar.Db.GetDataTable("SELECT fee FROM fees WHERE code = @code", new MySqlParameter("@code", prod["feecode"]));
            // One price goes on every label, with thousands separators (12000 becomes "12,000"); a
            // product with no fee row gets an empty price.
            string price = (fee != null && fee.Rows.Count > 0) ? GMod.ConvertToDouble(fee.Rows[0]["fee"]).ToString("#,0") : "";

            // 한 행이 라벨 한 줄: no(줄 번호, 10줄마다 쪽을 넘긴다)와 칸(1~4)마다 bcode_N, name_N, price_N, publisher_N, author_N, user_define1_N
            string[] fields = { "bcode", "name", "price", "publisher", "author", "user_define1" };
            DataTable dt = new DataTable();
            dt.Columns.Add("no", typeof(int));
            for (int n = 1; n <= LABELS_PER_LINE; n++)
                foreach (string field in fields)
                    dt.Columns.Add(field + "_" + n, typeof(string));

            DataRow line = null;
            // With a count of 6: i = 0 adds row no 1 and fills the _1 columns, i = 1 to 3 fill _2
            // to _4, i = 4 adds row no 2 and fills _1, and i = 5 fills _2. The _3 and _4 columns
            // of row 2 stay empty.
            for (int i = 0; i < (int)count; i++)
            {
                if (i % LABELS_PER_LINE == 0)
                {
                    line = dt.NewRow();
                    line["no"] = dt.Rows.Count + 1;
                    dt.Rows.Add(line);
                }

                string n = (i % LABELS_PER_LINE + 1).ToString();
                foreach (string field in fields)
                    line[field + "_" + n] = field == "price" ? price : prod[field].ToString();
            }

            string viewText = GVar.ConfigPC.GetValue("일반바코드프린터_기타출력", "");
            // Paper 0 takes BarCodePrint_40, and 2, the only other value that reaches here, takes
            // BarCodePrint_3040.
            XtraReport report = (paper == 0) ? (XtraReport)new BarCodePrint_40(dt, viewText) : new BarCodePrint_3040(dt, viewText);

            // 저장된 위쪽/왼쪽 여백(mm)만큼 양식의 여백(0.1mm)을 늘린다.
            report.Margins = new System.Drawing.Printing.Margins(
                report.Margins.Left + (int)(GMod.ConvertToDouble(GVar.ConfigPC.GetValue("일반바코드프린터_Custom_여백좌", "0")) * 10), report.Margins.Right,
                report.Margins.Top + (int)(GMod.ConvertToDouble(GVar.ConfigPC.GetValue("일반바코드프린터_Custom_여백위", "0")) * 10), report.Margins.Bottom);

            // The document is built only after the margins are changed, so the layout uses the
            // offsets; a saved left offset of 1.5 mm adds 15 to the left margin.
            report.CreateDocument(false);
            // The document goes straight to the printer named in Printer_Barcode, with no preview.
            new XtraReportPreviewModel(report).PrintDirect(Properties.Settings.Default.Printer_Barcode);
        }
    }
}
