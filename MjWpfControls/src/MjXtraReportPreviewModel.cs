/*
 * Extends the DevExpress XtraReportPreviewModel to record in bPrintResult whether printing went
 * through and to close the DocumentPreviewWindow it was given afterwards. Print goes through the
 * print dialog, while PrintDirect prints either the model's own report or, when sPrint1 or sPrint2
 * were supplied, each extra report through a short-lived instance of this class via Direct.
 */
using System;
using System.Windows;
using DevExpress.Xpf.Printing;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Native;
using DevExpress.XtraPrinting.Drawing;

namespace MjWpfControls
{
    /// <summary>
    /// RalneTia WPF Preview Model
    /// </summary>
    public class MjXtraReportPreviewModel : XtraReportPreviewModel
    {
        #region Variable
        private DocumentPreviewWindow m_dp;
        private DevExpress.XtraReports.UI.XtraReport mReports;
        private DevExpress.XtraReports.UI.XtraReport mReports2;
        #endregion

        #region Property
        /// <summary>
        /// 출력결과를 반환합니다
        /// </summary>
        public bool bPrintResult { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// An empty string means no extra report; a non-empty one is passed to Direct for mReports
        /// or mReports2.
        /// </summary>
        string m_sPrint1 = "";
        string m_sPrint2 = "";
        public MjXtraReportPreviewModel(IReport report, DocumentPreviewWindow dp) : base(report)
        {
            bPrintResult = false;
            m_dp = dp;
        }

        public MjXtraReportPreviewModel(IReport report, DocumentPreviewWindow dp, XtraReport xtraReport = null, XtraReport xtraReport2 = null, string sPrint1 = "", string sPrint2 = "") : base(report)
        {
            bPrintResult = false;
            m_dp = dp;
            mReports = xtraReport;
            mReports2 = xtraReport2;
            m_sPrint1 = sPrint1;
            m_sPrint2 = sPrint2;
        }

        public MjXtraReportPreviewModel(IReport report) : base(report)
        {
            bPrintResult = false;
        }
        /// <summary>
        /// Public entry to the protected base PrintDirect, used by the temporary models in
        /// PrintDirect.
        /// </summary>
        public void Direct(string sPrint1)
        {
            //일괄출력
            base.PrintDirect(sPrint1);
        }
        #endregion

        #region 프린터출력 - 기본출력
        protected override void Print(object parameter)
        {
            // The dialog result becomes bPrintResult, and the window is closed only when it is
            // true.
            bPrintResult = base.PrintDialog().Value;
            if(bPrintResult && m_dp != null)
               m_dp.Close();
        }
        #endregion

        #region 프린터 바로출력 - 직접출력
        protected override void PrintDirect(object parameter)//출력
        {
            // The own report prints only when neither extra argument is set; each set one prints
            // its report through a temporary model disposed right after. An exception sets
            // bPrintResult to false, and the window is closed either way.
            try
            {
                if (m_sPrint1 == "" && m_sPrint2 == "")
                    base.PrintDirect(parameter);

                if (m_sPrint1 != "")
                {
                    MjXtraReportPreviewModel Prv = new MjXtraReportPreviewModel(mReports);
                    Prv.Direct(m_sPrint1);
                    Prv.Dispose();
                }
                if (m_sPrint2 != "")
                {
                    MjXtraReportPreviewModel Prv2 = new MjXtraReportPreviewModel(mReports2);
                    Prv2.Direct(m_sPrint2);
                    Prv2.Dispose();
                }

                bPrintResult = true;
                if (m_dp != null)
                    m_dp.Close();
            }
            catch (Exception)
            {
                bPrintResult = false;

                if (m_dp != null)
                    m_dp.Close();
            }
        }
        #endregion
    }
}
