// Stand-in for DevExpress (printing: preview window and models, printing system, export options).
using System;
using System.Windows;
using DevExpress.XtraReports;

namespace DevExpress.Xpf.Printing
{
    /// <summary>A control that a PrintableControlLink can print.</summary>
    public interface IPrintableControl
    {
    }

    public interface IDocumentPreviewModel
    {
    }

    /// <summary>The preview window. This stand-in has no pages to show: ShowDialog returns at once, as if closed.</summary>
    public class DocumentPreviewWindow : Window
    {
        public IDocumentPreviewModel Model { get; set; }

        public new bool? ShowDialog() => false;
    }

    /// <summary>
    /// Preview model of a report. Nothing is sent to a printer here: the print dialog is never
    /// confirmed and a direct print completes without output.
    /// </summary>
    public class XtraReportPreviewModel : IDocumentPreviewModel, IDisposable
    {
        public XtraReportPreviewModel(IReport report) => Report = report;

        public IReport Report { get; }

        public bool IsOpenButtonVisible { get; set; } = true;
        public bool IsSaveButtonVisible { get; set; } = true;
        public bool IsDocumentMapVisible { get; set; } = true;
        public bool IsSendVisible { get; set; } = true;

        /// <summary>The Print command of the preview.</summary>
        protected virtual void Print(object parameter) => PrintDialog();

        /// <summary>The PrintDirect command of the preview: prints to the printer named by the parameter, or the default one.</summary>
        protected virtual void PrintDirect(object parameter)
        {
        }

        public bool? PrintDialog() => false;

        public void PrintDirect() => PrintDirect((object)null);

        public void PrintDirect(string printerName)
        {
        }

        public void Dispose()
        {
        }
    }

    public class LinkPreviewModel : IDocumentPreviewModel
    {
        public LinkPreviewModel(PrintableControlLink link) => Link = link;

        public PrintableControlLink Link { get; }
    }

    /// <summary>Prints a control with a page header and footer; this stand-in builds no document.</summary>
    public class PrintableControlLink
    {
        public PrintableControlLink(IPrintableControl printableControl) => PrintableControl = printableControl;

        public IPrintableControl PrintableControl { get; }
        public DataTemplate PageHeaderTemplate { get; set; }
        public DataTemplate PageFooterTemplate { get; set; }
        public object PageHeaderData { get; set; }
        public object PageFooterData { get; set; }
        public bool Landscape { get; set; }
        public System.Drawing.Printing.Margins Margins { get; set; }

        public void CreateDocument(bool buildPagesInBackground)
        {
        }
    }
}

namespace DevExpress.XtraPrinting
{
    public enum TextAlignment
    {
        TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight,
    }

    public enum ExportOptionKind
    {
        PdfDocumentTitle, PdfDocumentApplication, PdfDocumentAuthor, PdfDocumentKeywords, PdfDocumentSubject, PdfACompatibility,
    }

    /// <summary>The printing system of a report: its document, page settings and export options.</summary>
    public class PrintingSystemBase
    {
        public Document Document { get; } = new Document();
        public XtraPageSettingsBase PageSettings { get; } = new XtraPageSettingsBase();
        public ExportOptions ExportOptions { get; } = new ExportOptions();
        public bool ContinuousPageNumbering { get; set; }
    }

    public class Document
    {
        /// <summary>Zoom of the printed pages; CreateDocument sets it from AutoFitToPagesWidth.</summary>
        public float ScaleFactor { get; set; } = 1f;

        /// <summary>Number of pages the content is fitted across; 0 keeps the full size.</summary>
        public int AutoFitToPagesWidth { get; set; }
    }

    /// <summary>Orientation and margins (hundredths of an inch).</summary>
    public class XtraPageSettingsBase
    {
        public bool Landscape { get; set; }
        public int LeftMargin { get; set; }
        public int RightMargin { get; set; }
        public int TopMargin { get; set; }
        public int BottomMargin { get; set; }
    }

    public class ExportOptions
    {
        /// <summary>Shows or hides options in the preview's export dialog; this stand-in has no such dialog.</summary>
        public void SetOptionsVisibility(ExportOptionKind[] options, bool visible)
        {
        }
    }

    public partial class XlsxExportOptionsEx
    {
        public event DevExpress.Export.CustomizeCellEventHandler CustomizeCell;
        public bool ShowGridLines { get; set; }
        public DevExpress.Export.ExportType ExportType { get; set; }
    }

    public partial class XlsExportOptionsEx
    {
        public event DevExpress.Export.CustomizeCellEventHandler CustomizeCell;
        public bool ShowGridLines { get; set; }
        public DevExpress.Export.ExportType ExportType { get; set; }
    }
}

namespace DevExpress.Export
{
    public enum ExportType { Default, DataAware, WYSIWYG }

    public delegate void CustomizeCellEventHandler(CustomizeCellEventArgs e);

    public class CustomizeCellEventArgs : EventArgs
    {
        public object Value { get; set; }
        public int DocumentRow { get; set; }
        public string ColumnFieldName { get; set; }
        public bool Handled { get; set; }
        public DevExpress.Export.Xl.XlFormattingObject Formatting { get; set; } = new DevExpress.Export.Xl.XlFormattingObject();
    }
}

namespace DevExpress.Export.Xl
{
    public class XlFormattingObject
    {
        public System.Drawing.Color BackColor { get; set; }
        public DevExpress.Utils.FormatType FormatType { get; set; }
        public string NumberFormat { get; set; }
    }
}
