using System.Data;
using System.Linq;
using TorreVex.BaseClasses.Report;
using Xunit;

namespace TorreVex.Tests.BaseClasses
{
    /// <summary>
    /// The barcode label report: one data row is a line of four labels (columns suffixed _1.._4), ten lines to a page,
    /// and the text rows show the fields that the eight codes of the setting choose (here only the name above the barcode).
    /// </summary>
    public class BarCodePrintTests
    {
        [Fact]
        public void PrintsTenLinesOfLabelsToAPageWithTheChosenTexts()
        {
            DataTable dt = Labels();

            var report = new BarCodePrint_40(dt, "1;0;0;0;0;0;0;0");
            report.CreateDocument();

            Assert.Equal(2, report.Pages.Count);
            string[] last = report.Pages[1].Controls.Select(c => c.Text).OrderBy(t => t).ToArray();
            Assert.Equal(new[] { "B11-1", "B11-2", "B11-3", "B11-4", "책11-1", "책11-2", "책11-3", "책11-4" }, last);
        }

        [Fact]
        public void WithNoTextSettingTenLinesStillFitOnAPage()
        {
            var report = new BarCodePrint_40(Labels(), "");
            report.CreateDocument();

            Assert.Equal(2, report.Pages.Count);
            Assert.Contains("B11-1", report.Pages[1].Controls.Select(c => c.Text));
            Assert.DoesNotContain("B10-1", report.Pages[1].Controls.Select(c => c.Text));
        }

        private static DataTable Labels()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("no", typeof(int));
            for (int n = 1; n <= 4; n++)
                foreach (string field in new[] { "bcode", "name", "price", "publisher", "author", "user_define1" })
                    dt.Columns.Add(field + "_" + n, typeof(string));
            for (int line = 1; line <= 11; line++)
            {
                DataRow row = dt.NewRow();
                row["no"] = line;
                for (int n = 1; n <= 4; n++)
                {
                    row["bcode_" + n] = "B" + line + "-" + n;
                    row["name_" + n] = "책" + line + "-" + n;
                    row["publisher_" + n] = "출판사";
                }
                dt.Rows.Add(row);
            }
            return dt;
        }
    }
}
