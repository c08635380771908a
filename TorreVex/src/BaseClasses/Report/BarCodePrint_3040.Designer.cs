namespace TorreVex.BaseClasses.Report
{
    partial class BarCodePrint_3040
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DevExpress.XtraPrinting.BarCode.Code128Generator code128Generator1 = new DevExpress.XtraPrinting.BarCode.Code128Generator();
            DevExpress.XtraPrinting.BarCode.Code128Generator code128Generator2 = new DevExpress.XtraPrinting.BarCode.Code128Generator();
            DevExpress.XtraPrinting.BarCode.Code128Generator code128Generator3 = new DevExpress.XtraPrinting.BarCode.Code128Generator();
            DevExpress.XtraPrinting.BarCode.Code128Generator code128Generator4 = new DevExpress.XtraPrinting.BarCode.Code128Generator();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrCell1_1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell1_2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell11 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell1_3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell1_4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell13 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell1_5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell1_6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell15 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell1_7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell1_8 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrCell2_1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell2_2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell49 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell2_3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell2_4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell52 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell2_5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell2_6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell55 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell2_7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell2_8 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell19 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrBarCode1 = new DevExpress.XtraReports.UI.XRBarCode();
            this.xrTableCell20 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell21 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrBarCode2 = new DevExpress.XtraReports.UI.XRBarCode();
            this.xrTableCell22 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell23 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrBarCode3 = new DevExpress.XtraReports.UI.XRBarCode();
            this.xrTableCell24 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell25 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrBarCode4 = new DevExpress.XtraReports.UI.XRBarCode();
            this.xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrCell3_1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell3_2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell63 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell3_3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell3_4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell66 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell3_5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell3_6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell69 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell3_7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell3_8 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow5 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrCell4_1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell4_2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell4_3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell4_4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell4_5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell4_6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell4_7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCell4_8 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow6 = new DevExpress.XtraReports.UI.XRTableRow();
            this.deFaultSizeCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.deFaultSizeCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell30 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell31 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell32 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell33 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell34 = new DevExpress.XtraReports.UI.XRTableCell();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable1});
            this.Detail.Dpi = 254F;
            this.Detail.DrillDownExpanded = false;
            this.Detail.HeightF = 339.1477F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.Detail.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBandExceptFirstEntry;
            this.Detail.SnapLinePadding = new DevExpress.XtraPrinting.PaddingInfo(25, 25, 25, 0, 254F);
            this.Detail.StylePriority.UsePadding = false;
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.Detail.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.Detail_BeforePrint);
            // 
            // xrTable1
            // 
            this.xrTable1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTable1.Dpi = 254F;
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.xrTableRow2,
            this.xrTableRow3,
            this.xrTableRow4,
            this.xrTableRow5,
            this.xrTableRow6});
            this.xrTable1.SizeF = new System.Drawing.SizeF(1900F, 338.3198F);
            this.xrTable1.StylePriority.UseBorders = false;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrCell1_1,
            this.xrCell1_2,
            this.xrTableCell11,
            this.xrCell1_3,
            this.xrCell1_4,
            this.xrTableCell13,
            this.xrCell1_5,
            this.xrCell1_6,
            this.xrTableCell15,
            this.xrCell1_7,
            this.xrCell1_8});
            this.xrTableRow1.Dpi = 254F;
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 0.10274086508344216D;
            // 
            // xrCell1_1
            // 
            this.xrCell1_1.CanGrow = false;
            this.xrCell1_1.Dpi = 254F;
            this.xrCell1_1.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell1_1.Name = "xrCell1_1";
            this.xrCell1_1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrCell1_1.StylePriority.UseFont = false;
            this.xrCell1_1.StylePriority.UsePadding = false;
            this.xrCell1_1.Weight = 0.26118462739310117D;
            this.xrCell1_1.WordWrap = false;
            // 
            // xrCell1_2
            // 
            this.xrCell1_2.CanGrow = false;
            this.xrCell1_2.Dpi = 254F;
            this.xrCell1_2.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell1_2.Name = "xrCell1_2";
            this.xrCell1_2.StylePriority.UseFont = false;
            this.xrCell1_2.StylePriority.UseTextAlignment = false;
            this.xrCell1_2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrCell1_2.Weight = 0.26118464103309585D;
            this.xrCell1_2.WordWrap = false;
            // 
            // xrTableCell11
            // 
            this.xrTableCell11.CanGrow = false;
            this.xrTableCell11.Dpi = 254F;
            this.xrTableCell11.Name = "xrTableCell11";
            this.xrTableCell11.RowSpan = 0;
            this.xrTableCell11.Weight = 0.13059231749686315D;
            // 
            // xrCell1_3
            // 
            this.xrCell1_3.CanGrow = false;
            this.xrCell1_3.Dpi = 254F;
            this.xrCell1_3.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell1_3.Name = "xrCell1_3";
            this.xrCell1_3.StylePriority.UseFont = false;
            this.xrCell1_3.Text = "\r\n";
            this.xrCell1_3.Weight = 0.2611846237433913D;
            this.xrCell1_3.WordWrap = false;
            // 
            // xrCell1_4
            // 
            this.xrCell1_4.CanGrow = false;
            this.xrCell1_4.Dpi = 254F;
            this.xrCell1_4.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell1_4.Name = "xrCell1_4";
            this.xrCell1_4.StylePriority.UseFont = false;
            this.xrCell1_4.StylePriority.UseTextAlignment = false;
            this.xrCell1_4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrCell1_4.Weight = 0.2611846337067943D;
            this.xrCell1_4.WordWrap = false;
            // 
            // xrTableCell13
            // 
            this.xrTableCell13.CanGrow = false;
            this.xrTableCell13.Dpi = 254F;
            this.xrTableCell13.Name = "xrTableCell13";
            this.xrTableCell13.RowSpan = 0;
            this.xrTableCell13.Weight = 0.13059231292272072D;
            // 
            // xrCell1_5
            // 
            this.xrCell1_5.CanGrow = false;
            this.xrCell1_5.Dpi = 254F;
            this.xrCell1_5.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell1_5.Name = "xrCell1_5";
            this.xrCell1_5.StylePriority.UseFont = false;
            this.xrCell1_5.Weight = 0.2611846289236466D;
            this.xrCell1_5.WordWrap = false;
            // 
            // xrCell1_6
            // 
            this.xrCell1_6.CanGrow = false;
            this.xrCell1_6.Dpi = 254F;
            this.xrCell1_6.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell1_6.Name = "xrCell1_6";
            this.xrCell1_6.StylePriority.UseFont = false;
            this.xrCell1_6.StylePriority.UseTextAlignment = false;
            this.xrCell1_6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrCell1_6.Weight = 0.26118461896024353D;
            this.xrCell1_6.WordWrap = false;
            // 
            // xrTableCell15
            // 
            this.xrTableCell15.CanGrow = false;
            this.xrTableCell15.Dpi = 254F;
            this.xrTableCell15.Name = "xrTableCell15";
            this.xrTableCell15.RowSpan = 0;
            this.xrTableCell15.Weight = 0.1305923122226703D;
            // 
            // xrCell1_7
            // 
            this.xrCell1_7.CanGrow = false;
            this.xrCell1_7.Dpi = 254F;
            this.xrCell1_7.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell1_7.Name = "xrCell1_7";
            this.xrCell1_7.StylePriority.UseFont = false;
            this.xrCell1_7.Weight = 0.26118463153386634D;
            this.xrCell1_7.WordWrap = false;
            // 
            // xrCell1_8
            // 
            this.xrCell1_8.CanGrow = false;
            this.xrCell1_8.Dpi = 254F;
            this.xrCell1_8.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell1_8.Name = "xrCell1_8";
            this.xrCell1_8.StylePriority.UseFont = false;
            this.xrCell1_8.StylePriority.UseTextAlignment = false;
            this.xrCell1_8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrCell1_8.Weight = 0.2611846514606724D;
            this.xrCell1_8.WordWrap = false;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrCell2_1,
            this.xrCell2_2,
            this.xrTableCell49,
            this.xrCell2_3,
            this.xrCell2_4,
            this.xrTableCell52,
            this.xrCell2_5,
            this.xrCell2_6,
            this.xrTableCell55,
            this.xrCell2_7,
            this.xrCell2_8});
            this.xrTableRow2.Dpi = 254F;
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 0.10274087037973012D;
            // 
            // xrCell2_1
            // 
            this.xrCell2_1.CanGrow = false;
            this.xrCell2_1.Dpi = 254F;
            this.xrCell2_1.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell2_1.Name = "xrCell2_1";
            this.xrCell2_1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrCell2_1.StylePriority.UseFont = false;
            this.xrCell2_1.StylePriority.UsePadding = false;
            this.xrCell2_1.Weight = 0.26118462424969546D;
            this.xrCell2_1.WordWrap = false;
            // 
            // xrCell2_2
            // 
            this.xrCell2_2.CanGrow = false;
            this.xrCell2_2.Dpi = 254F;
            this.xrCell2_2.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell2_2.Name = "xrCell2_2";
            this.xrCell2_2.StylePriority.UseFont = false;
            this.xrCell2_2.StylePriority.UseTextAlignment = false;
            this.xrCell2_2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrCell2_2.Weight = 0.2611846242496955D;
            this.xrCell2_2.WordWrap = false;
            // 
            // xrTableCell49
            // 
            this.xrTableCell49.CanGrow = false;
            this.xrTableCell49.Dpi = 254F;
            this.xrTableCell49.Name = "xrTableCell49";
            this.xrTableCell49.Weight = 0.13059231749686315D;
            // 
            // xrCell2_3
            // 
            this.xrCell2_3.CanGrow = false;
            this.xrCell2_3.Dpi = 254F;
            this.xrCell2_3.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell2_3.Name = "xrCell2_3";
            this.xrCell2_3.StylePriority.UseFont = false;
            this.xrCell2_3.Weight = 0.2611846237433913D;
            this.xrCell2_3.WordWrap = false;
            // 
            // xrCell2_4
            // 
            this.xrCell2_4.CanGrow = false;
            this.xrCell2_4.Dpi = 254F;
            this.xrCell2_4.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell2_4.Name = "xrCell2_4";
            this.xrCell2_4.StylePriority.UseFont = false;
            this.xrCell2_4.StylePriority.UseTextAlignment = false;
            this.xrCell2_4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrCell2_4.Weight = 0.2611846337067943D;
            this.xrCell2_4.WordWrap = false;
            // 
            // xrTableCell52
            // 
            this.xrTableCell52.CanGrow = false;
            this.xrTableCell52.Dpi = 254F;
            this.xrTableCell52.Name = "xrTableCell52";
            this.xrTableCell52.Weight = 0.13059231292272072D;
            // 
            // xrCell2_5
            // 
            this.xrCell2_5.CanGrow = false;
            this.xrCell2_5.Dpi = 254F;
            this.xrCell2_5.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell2_5.Name = "xrCell2_5";
            this.xrCell2_5.StylePriority.UseFont = false;
            this.xrCell2_5.Weight = 0.2611846289236465D;
            this.xrCell2_5.WordWrap = false;
            // 
            // xrCell2_6
            // 
            this.xrCell2_6.CanGrow = false;
            this.xrCell2_6.Dpi = 254F;
            this.xrCell2_6.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell2_6.Name = "xrCell2_6";
            this.xrCell2_6.StylePriority.UseFont = false;
            this.xrCell2_6.StylePriority.UseTextAlignment = false;
            this.xrCell2_6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrCell2_6.Weight = 0.26118463888704957D;
            this.xrCell2_6.WordWrap = false;
            // 
            // xrTableCell55
            // 
            this.xrTableCell55.CanGrow = false;
            this.xrTableCell55.Dpi = 254F;
            this.xrTableCell55.Name = "xrTableCell55";
            this.xrTableCell55.Weight = 0.1305923122226703D;
            // 
            // xrCell2_7
            // 
            this.xrCell2_7.CanGrow = false;
            this.xrCell2_7.Dpi = 254F;
            this.xrCell2_7.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell2_7.Name = "xrCell2_7";
            this.xrCell2_7.StylePriority.UseFont = false;
            this.xrCell2_7.Weight = 0.26118463153386634D;
            this.xrCell2_7.WordWrap = false;
            // 
            // xrCell2_8
            // 
            this.xrCell2_8.CanGrow = false;
            this.xrCell2_8.Dpi = 254F;
            this.xrCell2_8.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell2_8.Name = "xrCell2_8";
            this.xrCell2_8.StylePriority.UseFont = false;
            this.xrCell2_8.StylePriority.UseTextAlignment = false;
            this.xrCell2_8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrCell2_8.Weight = 0.2611846514606724D;
            this.xrCell2_8.WordWrap = false;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell19,
            this.xrTableCell20,
            this.xrTableCell21,
            this.xrTableCell22,
            this.xrTableCell23,
            this.xrTableCell24,
            this.xrTableCell25});
            this.xrTableRow3.Dpi = 254F;
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 0.4387312787564158D;
            // 
            // xrTableCell19
            // 
            this.xrTableCell19.CanGrow = false;
            this.xrTableCell19.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrBarCode1});
            this.xrTableCell19.Dpi = 254F;
            this.xrTableCell19.Name = "xrTableCell19";
            this.xrTableCell19.Weight = 0.5223692484993909D;
            // 
            // xrBarCode1
            // 
            this.xrBarCode1.AutoModule = true;
            this.xrBarCode1.BorderWidth = 1F;
            this.xrBarCode1.Dpi = 254F;
            this.xrBarCode1.Font = new System.Drawing.Font("굴림체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrBarCode1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 1.144409E-05F);
            this.xrBarCode1.Module = 5.08F;
            this.xrBarCode1.Name = "xrBarCode1";
            this.xrBarCode1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrBarCode1.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            this.xrBarCode1.ShowText = false;
            this.xrBarCode1.SizeF = new System.Drawing.SizeF(400F, 157.5F);
            this.xrBarCode1.StylePriority.UseBorderWidth = false;
            this.xrBarCode1.StylePriority.UseFont = false;
            this.xrBarCode1.StylePriority.UsePadding = false;
            code128Generator1.CharacterSet = DevExpress.XtraPrinting.BarCode.Code128Charset.CharsetAuto;
            this.xrBarCode1.Symbology = code128Generator1;
            // 
            // xrTableCell20
            // 
            this.xrTableCell20.CanGrow = false;
            this.xrTableCell20.Dpi = 254F;
            this.xrTableCell20.Name = "xrTableCell20";
            this.xrTableCell20.Weight = 0.13059231749686315D;
            // 
            // xrTableCell21
            // 
            this.xrTableCell21.CanGrow = false;
            this.xrTableCell21.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrBarCode2});
            this.xrTableCell21.Dpi = 254F;
            this.xrTableCell21.Name = "xrTableCell21";
            this.xrTableCell21.Weight = 0.5223692773769916D;
            // 
            // xrBarCode2
            // 
            this.xrBarCode2.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Left;
            this.xrBarCode2.AutoModule = true;
            this.xrBarCode2.Dpi = 254F;
            this.xrBarCode2.Font = new System.Drawing.Font("굴림체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrBarCode2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 1.144409E-05F);
            this.xrBarCode2.Module = 5.08F;
            this.xrBarCode2.Name = "xrBarCode2";
            this.xrBarCode2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrBarCode2.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            this.xrBarCode2.ShowText = false;
            this.xrBarCode2.SizeF = new System.Drawing.SizeF(400F, 157.5F);
            this.xrBarCode2.StylePriority.UseFont = false;
            this.xrBarCode2.StylePriority.UsePadding = false;
            code128Generator2.CharacterSet = DevExpress.XtraPrinting.BarCode.Code128Charset.CharsetAuto;
            this.xrBarCode2.Symbology = code128Generator2;
            // 
            // xrTableCell22
            // 
            this.xrTableCell22.CanGrow = false;
            this.xrTableCell22.Dpi = 254F;
            this.xrTableCell22.Name = "xrTableCell22";
            this.xrTableCell22.Weight = 0.13059231292272072D;
            // 
            // xrTableCell23
            // 
            this.xrTableCell23.CanGrow = false;
            this.xrTableCell23.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrBarCode3});
            this.xrTableCell23.Dpi = 254F;
            this.xrTableCell23.Name = "xrTableCell23";
            this.xrTableCell23.Weight = 0.52236924788389D;
            // 
            // xrBarCode3
            // 
            this.xrBarCode3.AutoModule = true;
            this.xrBarCode3.Dpi = 254F;
            this.xrBarCode3.Font = new System.Drawing.Font("굴림체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrBarCode3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 1.144409E-05F);
            this.xrBarCode3.Module = 5.08F;
            this.xrBarCode3.Name = "xrBarCode3";
            this.xrBarCode3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrBarCode3.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            this.xrBarCode3.ShowText = false;
            this.xrBarCode3.SizeF = new System.Drawing.SizeF(399.9999F, 157.5F);
            this.xrBarCode3.StylePriority.UseFont = false;
            this.xrBarCode3.StylePriority.UsePadding = false;
            code128Generator3.CharacterSet = DevExpress.XtraPrinting.BarCode.Code128Charset.CharsetAuto;
            this.xrBarCode3.Symbology = code128Generator3;
            // 
            // xrTableCell24
            // 
            this.xrTableCell24.CanGrow = false;
            this.xrTableCell24.Dpi = 254F;
            this.xrTableCell24.Name = "xrTableCell24";
            this.xrTableCell24.Weight = 0.1305923122226703D;
            // 
            // xrTableCell25
            // 
            this.xrTableCell25.CanGrow = false;
            this.xrTableCell25.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrBarCode4});
            this.xrTableCell25.Dpi = 254F;
            this.xrTableCell25.Name = "xrTableCell25";
            this.xrTableCell25.Weight = 0.5223692829945388D;
            // 
            // xrBarCode4
            // 
            this.xrBarCode4.AutoModule = true;
            this.xrBarCode4.Dpi = 254F;
            this.xrBarCode4.Font = new System.Drawing.Font("굴림체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrBarCode4.LocationFloat = new DevExpress.Utils.PointFloat(0.0001220703F, 1.144409E-05F);
            this.xrBarCode4.Module = 5.08F;
            this.xrBarCode4.Name = "xrBarCode4";
            this.xrBarCode4.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrBarCode4.ProcessNullValues = DevExpress.XtraReports.UI.ValueSuppressType.SuppressAndShrink;
            this.xrBarCode4.ShowText = false;
            this.xrBarCode4.SizeF = new System.Drawing.SizeF(399.9999F, 157.5F);
            this.xrBarCode4.StylePriority.UseFont = false;
            this.xrBarCode4.StylePriority.UsePadding = false;
            code128Generator4.CharacterSet = DevExpress.XtraPrinting.BarCode.Code128Charset.CharsetAuto;
            this.xrBarCode4.Symbology = code128Generator4;
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrCell3_1,
            this.xrCell3_2,
            this.xrTableCell63,
            this.xrCell3_3,
            this.xrCell3_4,
            this.xrTableCell66,
            this.xrCell3_5,
            this.xrCell3_6,
            this.xrTableCell69,
            this.xrCell3_7,
            this.xrCell3_8});
            this.xrTableRow4.Dpi = 254F;
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Weight = 0.10274086599885013D;
            // 
            // xrCell3_1
            // 
            this.xrCell3_1.CanGrow = false;
            this.xrCell3_1.Dpi = 254F;
            this.xrCell3_1.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell3_1.Name = "xrCell3_1";
            this.xrCell3_1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 3, 254F);
            this.xrCell3_1.StylePriority.UseFont = false;
            this.xrCell3_1.StylePriority.UsePadding = false;
            this.xrCell3_1.Weight = 0.26118462424969546D;
            this.xrCell3_1.WordWrap = false;
            // 
            // xrCell3_2
            // 
            this.xrCell3_2.CanGrow = false;
            this.xrCell3_2.Dpi = 254F;
            this.xrCell3_2.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell3_2.Name = "xrCell3_2";
            this.xrCell3_2.StylePriority.UseFont = false;
            this.xrCell3_2.StylePriority.UseTextAlignment = false;
            this.xrCell3_2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrCell3_2.Weight = 0.2611846242496955D;
            this.xrCell3_2.WordWrap = false;
            // 
            // xrTableCell63
            // 
            this.xrTableCell63.CanGrow = false;
            this.xrTableCell63.Dpi = 254F;
            this.xrTableCell63.Name = "xrTableCell63";
            this.xrTableCell63.Weight = 0.13059231749686315D;
            // 
            // xrCell3_3
            // 
            this.xrCell3_3.CanGrow = false;
            this.xrCell3_3.Dpi = 254F;
            this.xrCell3_3.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell3_3.Name = "xrCell3_3";
            this.xrCell3_3.StylePriority.UseFont = false;
            this.xrCell3_3.Weight = 0.2611846237433913D;
            this.xrCell3_3.WordWrap = false;
            // 
            // xrCell3_4
            // 
            this.xrCell3_4.CanGrow = false;
            this.xrCell3_4.Dpi = 254F;
            this.xrCell3_4.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell3_4.Name = "xrCell3_4";
            this.xrCell3_4.StylePriority.UseFont = false;
            this.xrCell3_4.StylePriority.UseTextAlignment = false;
            this.xrCell3_4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrCell3_4.Weight = 0.2611846337067943D;
            this.xrCell3_4.WordWrap = false;
            // 
            // xrTableCell66
            // 
            this.xrTableCell66.CanGrow = false;
            this.xrTableCell66.Dpi = 254F;
            this.xrTableCell66.Name = "xrTableCell66";
            this.xrTableCell66.Weight = 0.13059231292272072D;
            // 
            // xrCell3_5
            // 
            this.xrCell3_5.CanGrow = false;
            this.xrCell3_5.Dpi = 254F;
            this.xrCell3_5.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell3_5.Name = "xrCell3_5";
            this.xrCell3_5.StylePriority.UseFont = false;
            this.xrCell3_5.Weight = 0.2611846289236465D;
            this.xrCell3_5.WordWrap = false;
            // 
            // xrCell3_6
            // 
            this.xrCell3_6.CanGrow = false;
            this.xrCell3_6.Dpi = 254F;
            this.xrCell3_6.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell3_6.Name = "xrCell3_6";
            this.xrCell3_6.StylePriority.UseFont = false;
            this.xrCell3_6.StylePriority.UseTextAlignment = false;
            this.xrCell3_6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrCell3_6.Weight = 0.26118463888704957D;
            this.xrCell3_6.WordWrap = false;
            // 
            // xrTableCell69
            // 
            this.xrTableCell69.CanGrow = false;
            this.xrTableCell69.Dpi = 254F;
            this.xrTableCell69.Name = "xrTableCell69";
            this.xrTableCell69.Weight = 0.1305923122226703D;
            // 
            // xrCell3_7
            // 
            this.xrCell3_7.CanGrow = false;
            this.xrCell3_7.Dpi = 254F;
            this.xrCell3_7.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell3_7.Name = "xrCell3_7";
            this.xrCell3_7.StylePriority.UseFont = false;
            this.xrCell3_7.Weight = 0.26118463153386634D;
            this.xrCell3_7.WordWrap = false;
            // 
            // xrCell3_8
            // 
            this.xrCell3_8.CanGrow = false;
            this.xrCell3_8.Dpi = 254F;
            this.xrCell3_8.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell3_8.Name = "xrCell3_8";
            this.xrCell3_8.StylePriority.UseFont = false;
            this.xrCell3_8.StylePriority.UseTextAlignment = false;
            this.xrCell3_8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrCell3_8.Weight = 0.2611846514606724D;
            this.xrCell3_8.WordWrap = false;
            // 
            // xrTableRow5
            // 
            this.xrTableRow5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrCell4_1,
            this.xrCell4_2,
            this.xrTableCell5,
            this.xrCell4_3,
            this.xrCell4_4,
            this.xrTableCell2,
            this.xrCell4_5,
            this.xrCell4_6,
            this.xrTableCell6,
            this.xrCell4_7,
            this.xrCell4_8});
            this.xrTableRow5.Dpi = 254F;
            this.xrTableRow5.Name = "xrTableRow5";
            this.xrTableRow5.Weight = 0.10274086599885013D;
            // 
            // xrCell4_1
            // 
            this.xrCell4_1.CanGrow = false;
            this.xrCell4_1.Dpi = 254F;
            this.xrCell4_1.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell4_1.Name = "xrCell4_1";
            this.xrCell4_1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 3, 254F);
            this.xrCell4_1.StylePriority.UseFont = false;
            this.xrCell4_1.StylePriority.UsePadding = false;
            this.xrCell4_1.Weight = 0.26118462424969546D;
            this.xrCell4_1.WordWrap = false;
            // 
            // xrCell4_2
            // 
            this.xrCell4_2.CanGrow = false;
            this.xrCell4_2.Dpi = 254F;
            this.xrCell4_2.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell4_2.Name = "xrCell4_2";
            this.xrCell4_2.StylePriority.UseFont = false;
            this.xrCell4_2.StylePriority.UseTextAlignment = false;
            this.xrCell4_2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrCell4_2.Weight = 0.2611846242496955D;
            this.xrCell4_2.WordWrap = false;
            // 
            // xrTableCell5
            // 
            this.xrTableCell5.CanGrow = false;
            this.xrTableCell5.Dpi = 254F;
            this.xrTableCell5.Name = "xrTableCell5";
            this.xrTableCell5.Weight = 0.13059231749686315D;
            // 
            // xrCell4_3
            // 
            this.xrCell4_3.CanGrow = false;
            this.xrCell4_3.Dpi = 254F;
            this.xrCell4_3.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell4_3.Name = "xrCell4_3";
            this.xrCell4_3.StylePriority.UseFont = false;
            this.xrCell4_3.Weight = 0.2611846237433913D;
            this.xrCell4_3.WordWrap = false;
            // 
            // xrCell4_4
            // 
            this.xrCell4_4.CanGrow = false;
            this.xrCell4_4.Dpi = 254F;
            this.xrCell4_4.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell4_4.Name = "xrCell4_4";
            this.xrCell4_4.StylePriority.UseFont = false;
            this.xrCell4_4.StylePriority.UseTextAlignment = false;
            this.xrCell4_4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrCell4_4.Weight = 0.2611846337067943D;
            this.xrCell4_4.WordWrap = false;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.CanGrow = false;
            this.xrTableCell2.Dpi = 254F;
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.Weight = 0.13059231292272072D;
            // 
            // xrCell4_5
            // 
            this.xrCell4_5.CanGrow = false;
            this.xrCell4_5.Dpi = 254F;
            this.xrCell4_5.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell4_5.Name = "xrCell4_5";
            this.xrCell4_5.StylePriority.UseFont = false;
            this.xrCell4_5.Weight = 0.2611846289236465D;
            this.xrCell4_5.WordWrap = false;
            // 
            // xrCell4_6
            // 
            this.xrCell4_6.CanGrow = false;
            this.xrCell4_6.Dpi = 254F;
            this.xrCell4_6.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell4_6.Name = "xrCell4_6";
            this.xrCell4_6.StylePriority.UseFont = false;
            this.xrCell4_6.StylePriority.UseTextAlignment = false;
            this.xrCell4_6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrCell4_6.Weight = 0.26118463888704957D;
            this.xrCell4_6.WordWrap = false;
            // 
            // xrTableCell6
            // 
            this.xrTableCell6.CanGrow = false;
            this.xrTableCell6.Dpi = 254F;
            this.xrTableCell6.Name = "xrTableCell6";
            this.xrTableCell6.Weight = 0.1305923122226703D;
            // 
            // xrCell4_7
            // 
            this.xrCell4_7.CanGrow = false;
            this.xrCell4_7.Dpi = 254F;
            this.xrCell4_7.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell4_7.Name = "xrCell4_7";
            this.xrCell4_7.StylePriority.UseFont = false;
            this.xrCell4_7.Weight = 0.26118463153386634D;
            this.xrCell4_7.WordWrap = false;
            // 
            // xrCell4_8
            // 
            this.xrCell4_8.CanGrow = false;
            this.xrCell4_8.Dpi = 254F;
            this.xrCell4_8.Font = new System.Drawing.Font("굴림체", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.xrCell4_8.Name = "xrCell4_8";
            this.xrCell4_8.StylePriority.UseFont = false;
            this.xrCell4_8.StylePriority.UseTextAlignment = false;
            this.xrCell4_8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrCell4_8.Weight = 0.2611846514606724D;
            this.xrCell4_8.WordWrap = false;
            // 
            // xrTableRow6
            // 
            this.xrTableRow6.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.deFaultSizeCell,
            this.deFaultSizeCell2,
            this.xrTableCell30,
            this.xrTableCell31,
            this.xrTableCell32,
            this.xrTableCell33,
            this.xrTableCell34});
            this.xrTableRow6.Dpi = 254F;
            this.xrTableRow6.Name = "xrTableRow6";
            this.xrTableRow6.Weight = 0.12773189392153628D;
            // 
            // deFaultSizeCell
            // 
            this.deFaultSizeCell.CanGrow = false;
            this.deFaultSizeCell.Dpi = 254F;
            this.deFaultSizeCell.Name = "deFaultSizeCell";
            this.deFaultSizeCell.Weight = 0.5223692484993909D;
            // 
            // deFaultSizeCell2
            // 
            this.deFaultSizeCell2.CanGrow = false;
            this.deFaultSizeCell2.Dpi = 254F;
            this.deFaultSizeCell2.Name = "deFaultSizeCell2";
            this.deFaultSizeCell2.Weight = 0.13059231749686315D;
            // 
            // xrTableCell30
            // 
            this.xrTableCell30.CanGrow = false;
            this.xrTableCell30.Dpi = 254F;
            this.xrTableCell30.Name = "xrTableCell30";
            this.xrTableCell30.Weight = 0.5223692773769916D;
            // 
            // xrTableCell31
            // 
            this.xrTableCell31.CanGrow = false;
            this.xrTableCell31.Dpi = 254F;
            this.xrTableCell31.Name = "xrTableCell31";
            this.xrTableCell31.Weight = 0.13059231292272072D;
            // 
            // xrTableCell32
            // 
            this.xrTableCell32.CanGrow = false;
            this.xrTableCell32.Dpi = 254F;
            this.xrTableCell32.Name = "xrTableCell32";
            this.xrTableCell32.Weight = 0.52236924788389D;
            // 
            // xrTableCell33
            // 
            this.xrTableCell33.CanGrow = false;
            this.xrTableCell33.Dpi = 254F;
            this.xrTableCell33.Name = "xrTableCell33";
            this.xrTableCell33.Weight = 0.1305923122226703D;
            // 
            // xrTableCell34
            // 
            this.xrTableCell34.CanGrow = false;
            this.xrTableCell34.Dpi = 254F;
            this.xrTableCell34.Name = "xrTableCell34";
            this.xrTableCell34.Weight = 0.5223692829945388D;
            // 
            // TopMargin
            // 
            this.TopMargin.Dpi = 254F;
            this.TopMargin.HeightF = 130F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.Dpi = 254F;
            this.BottomMargin.HeightF = 0F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BarCodePrint_3040
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin});
            this.Dpi = 254F;
            this.Margins = new System.Drawing.Printing.Margins(90, 85, 130, 0);
            this.PageHeight = 2970;
            this.PageWidth = 2100;
            this.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.ReportUnit = DevExpress.XtraReports.UI.ReportUnit.TenthsOfAMillimeter;
            this.Version = "15.2";
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow5;
        private DevExpress.XtraReports.UI.XRTableCell xrCell4_4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell xrCell4_6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRTableCell xrCell4_8;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell11;
        private DevExpress.XtraReports.UI.XRTableCell xrCell1_4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell13;
        private DevExpress.XtraReports.UI.XRTableCell xrCell1_6;
        private DevExpress.XtraReports.UI.XRTableCell xrCell1_8;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell19;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell20;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell21;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell22;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell23;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell24;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell25;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow6;
        private DevExpress.XtraReports.UI.XRTableCell deFaultSizeCell;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell30;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell31;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell32;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell33;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell34;
        private DevExpress.XtraReports.UI.XRTableCell xrCell1_7;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell49;
        private DevExpress.XtraReports.UI.XRTableCell xrCell2_4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell52;
        private DevExpress.XtraReports.UI.XRTableCell xrCell2_6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell55;
        private DevExpress.XtraReports.UI.XRTableCell xrCell2_8;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        private DevExpress.XtraReports.UI.XRTableCell xrCell3_1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell63;
        private DevExpress.XtraReports.UI.XRTableCell xrCell3_4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell66;
        private DevExpress.XtraReports.UI.XRTableCell xrCell3_6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell69;
        private DevExpress.XtraReports.UI.XRTableCell xrCell3_7;
        private DevExpress.XtraReports.UI.XRTableCell xrCell3_8;
        private DevExpress.XtraReports.UI.XRTableCell xrCell4_1;
        private DevExpress.XtraReports.UI.XRTableCell xrCell4_7;
        private DevExpress.XtraReports.UI.XRTableCell xrCell1_3;
        private DevExpress.XtraReports.UI.XRTableCell xrCell3_3;
        private DevExpress.XtraReports.UI.XRTableCell xrCell4_3;
        private DevExpress.XtraReports.UI.XRTableCell xrCell1_5;
        private DevExpress.XtraReports.UI.XRTableCell xrCell3_5;
        private DevExpress.XtraReports.UI.XRTableCell xrCell4_5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.XRTableCell deFaultSizeCell2;
        private DevExpress.XtraReports.UI.XRTableCell xrCell3_2;
        private DevExpress.XtraReports.UI.XRTableCell xrCell4_2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell15;
        private DevExpress.XtraReports.UI.XRTableCell xrCell1_2;
        private DevExpress.XtraReports.UI.XRTableCell xrCell2_1;
        private DevExpress.XtraReports.UI.XRTableCell xrCell2_2;
        private DevExpress.XtraReports.UI.XRTableCell xrCell2_3;
        private DevExpress.XtraReports.UI.XRTableCell xrCell2_5;
        private DevExpress.XtraReports.UI.XRTableCell xrCell2_7;
        private DevExpress.XtraReports.UI.XRTableCell xrCell1_1;
        private DevExpress.XtraReports.UI.XRBarCode xrBarCode1;
        private DevExpress.XtraReports.UI.XRBarCode xrBarCode2;
        private DevExpress.XtraReports.UI.XRBarCode xrBarCode3;
        private DevExpress.XtraReports.UI.XRBarCode xrBarCode4;
    }
}
