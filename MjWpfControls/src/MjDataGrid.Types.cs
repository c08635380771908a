/*
 * Declares the grid's shared types and settings: print options with their defaults, menu and grid
 * style enums, summary and back-color enums, a tab-stop delegate and two static size tables.
 * Several enum names are aliases that share a value with another member.
 */
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Grid;
using DevExpress.XtraPrinting;
using MjLib.Core;
using MjLib.Extend;
using MjWpfControls.Base;
using System.Windows;
using System.Windows.Controls;

namespace MjWpfControls
{
    public partial class MjDataGrid : DevExpress.Xpf.Grid.GridControl
    {
        #region Public Variables

        public static bool oneline = true;

        /// <summary>
        /// 사용자 필터 허용 여부 (XAML에서 설정하는 값; 그리드 동작에는 쓰이지 않음)
        /// </summary>
        public bool AllowFilters { get; set; } = true;

        /// <summary>
        /// XAML에서 설정하는 값 (그리드 동작에는 쓰이지 않음)
        /// </summary>
        public bool DisplayAutoClick { get; set; }

        /// <summary>
        /// A new instance already holds the defaults set in its constructor, so a caller only
        /// changes the settings that differ.
        /// </summary>
        public class MjDataGridPrintOption
        {
            public bool WorkWrap { get; set; }

            public double PrintTitleFont { get; set; }

            public double PrintHeaderFont { get; set; }

            /// <summary>
            /// 내용 수직 정렬 상태
            /// </summary>
            public MjVerticalAlignment PrintVerticalAlignment { get; set; }

            public bool PrintDate { get; set; }

            public double PrintTextFont { get; set; }

            public double PrintLineHeight { get; set; }

            public MjDataGridPrintOption()
            {
                WorkWrap = true;
                PrintTitleFont = 20;
                PrintHeaderFont = 11;
                PrintVerticalAlignment = MjVerticalAlignment.Middle;
                PrintDate = true;
                PrintTextFont = 12;
                PrintLineHeight = 22;
            }

        }

        public enum MjGridMenuStyle : int
        {
            Normal = 0,
            OnlyInitMenu = 1,
            NonPrintSettings = 2,
            READONLY = 3
        }

        /// <summary>
        /// Every alias on the last line equals 0, so at run time it cannot be told apart from None,
        /// and a switch on the value sees only None.
        /// </summary>
        public enum MjDataGridStyle : int
        {
            None = 0,
            ReportStyle = 1,
            EditStyle = 2,
            ExtendedSelectStyle = 3,
            SingleSelectStyle = 4,
            TABLEVIEW_HAS_FIND_WND = 5,
            // The program's names for the plain grid: SetMjStyle gives them None's behaviour.
            DataGrid = None, Detail = None, DeleteColumnDeny = None, UsePackageLayout = None, NONE_ROWINDICATER = None
        }

        public enum CustomSummaryType : int
        {
            None = 0,
            Normal = 1,
            /// <summary>
            /// NONE equals None, which is 0, so both names denote the same value.
            /// </summary>
            NONE = None
        }

        /// <summary>
        /// Both tables hold 19 entries, so one index is in range for each. Index 0 gives 12 and 20,
        /// and index 18 gives 30 and 44.
        /// </summary>
        private static double[] m_dfontSizes = { 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30 };
        private static double[] m_dHeightSizes = { 20, 22, 23, 24, 26, 27, 28, 30, 31, 32, 34, 35, 36, 38, 39, 40, 42, 43, 44 };

        public delegate bool IsTabStopColumnDelegate(string _fieldName);

        /// <summary>
        /// The values are fixed explicitly from 0 to 4, so each keeps its meaning when stored as an
        /// integer.
        /// </summary>
        public enum MjGridBackColorType : int
        {
            None = 0,
            Editable = 1,
            Locked = 2,
            SubTotal = 3,
            GrandTotal = 4,
        }

        #endregion


    }
}
