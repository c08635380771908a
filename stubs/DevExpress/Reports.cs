// Stand-in for DevExpress (reports: XtraReport and its controls, laid out into pages).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports
{
    public interface IReport
    {
    }
}

namespace DevExpress.XtraReports.UI
{
    /// <summary>A report element: text with its place, size, font, colours and alignment, and child controls.</summary>
    public partial class XRControl
    {
        public string Name { get; set; }
        public string Text { get; set; } = "";
        public float LeftF { get; set; }
        public float TopF { get; set; }
        public virtual float WidthF { get; set; }
        public virtual float HeightF { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; } = Color.Black;
        public Color BackColor { get; set; } = Color.Transparent;
        public TextAlignment TextAlignment { get; set; } = TextAlignment.TopLeft;
        public bool WordWrap { get; set; } = true;
        public float BorderWidth { get; set; }
        public XRControlCollection Controls { get; } = new XRControlCollection();
    }

    public class XRControlCollection : Collection<XRControl>
    {
        public void AddRange(XRControl[] controls)
        {
            foreach (XRControl control in controls)
            {
                Add(control);
            }
        }
    }

    /// <summary>
    /// A report: its Controls are stacked from the top of the page down, or, when it has Bands, its detail band
    /// is printed once for each data row (see PrintBands). Sizes are in hundredths of an inch unless ReportUnit
    /// says otherwise; the paper is A4 unless PageWidth/PageHeight are set.
    /// </summary>
    public partial class XtraReport : XRControl, IReport
    {
        private int pageWidth;
        private int pageHeight;

        public bool Landscape { get; set; }

        public System.Drawing.Printing.Margins Margins { get; set; } = new System.Drawing.Printing.Margins(100, 100, 100, 100);

        public int PageWidth
        {
            get { return pageWidth > 0 ? pageWidth : Landscape ? 1169 : 827; }
            set { pageWidth = value; }
        }

        public int PageHeight
        {
            get { return pageHeight > 0 ? pageHeight : Landscape ? 827 : 1169; }
            set { pageHeight = value; }
        }

        public PrintingSystemBase PrintingSystem { get; } = new PrintingSystemBase();

        public PageList Pages { get; } = new PageList();

        /// <summary>
        /// Lays the controls out into pages: the zoom fits the content into AutoFitToPagesWidth pages across,
        /// and a page takes controls from the top until the next one no longer fits.
        /// </summary>
        public void CreateDocument(bool buildPagesInBackground = false)
        {
            XtraPageSettingsBase settings = PrintingSystem.PageSettings;
            settings.Landscape = Landscape;
            settings.LeftMargin = Margins.Left;
            settings.RightMargin = Margins.Right;
            settings.TopMargin = Margins.Top;
            settings.BottomMargin = Margins.Bottom;

            float printableWidth = PageWidth - Margins.Left - Margins.Right;
            float contentWidth = Controls.Select(c => c.LeftF + c.WidthF).DefaultIfEmpty(0f).Max();
            int across = PrintingSystem.Document.AutoFitToPagesWidth;
            float scale = across > 0 && contentWidth > printableWidth * across ? printableWidth * across / contentWidth : 1f;
            PrintingSystem.Document.ScaleFactor = scale;

            float printableHeight = (PageHeight - Margins.Top - Margins.Bottom) / scale;
            Pages.Clear();
            if (Bands.Count > 0)
            {
                PrintBands(printableHeight);
                return;
            }
            Page page = null;
            float used = 0;
            foreach (XRControl control in Controls)
            {
                if (page == null || (used + control.HeightF > printableHeight && page.Controls.Count > 0))
                {
                    page = new Page();
                    Pages.Add(page);
                    used = 0;
                }
                page.Controls.Add(control);
                used += control.HeightF;
            }
        }

        /// <summary>Writes the pages CreateDocument laid out to an HTML file, each page as a table (see ReportHtmlExport).</summary>
        public void ExportToHtml(string path)
        {
            ReportHtmlExport.Write(this, path);
        }
    }
}

namespace DevExpress.XtraPrinting
{
    /// <summary>A printed page and the report controls on it.</summary>
    public class Page
    {
        public List<XRControl> Controls { get; } = new List<XRControl>();
    }

    public class PageList : List<Page>
    {
    }
}
