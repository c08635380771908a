using System;
using DevExpress.Xpf.Grid;
using System.Resources;

namespace MjWpfControls
{
    /// <summary>
    /// Grid look settings. The constructor turns on alternating rows and the header color, sets a
    /// light blue header background and the Normal menu style.
    /// </summary>
    public class MjDataGridStyleBuilder
    {
        /// <summary>
        /// Whether alternating rows are shown
        /// </summary>
        public Boolean UseAlternatingRows { get; set; }      // 교차행 표시 여부
        /// <summary>
        /// Whether you want to change the color of header
        /// </summary>
        public Boolean IsChangeHeaderColor { get; set; }      // 헤더 색상 변경 여부

        /// <summary>
        /// Header background color
        /// </summary>
        public System.Windows.Media.Color HeaderBackColor { get; set; }

        /// <summary>
        /// font color in the header
        /// </summary>
        public System.Windows.Media.Color HeaderForeColor { get; set; }

        /// <summary>
        /// Setting of the default height of a row
        /// </summary>
        public double DefaultRowHeight { get; set; }

        /// <summary>
        /// Size of the initial font is the default
        /// </summary>
        public double DefaultFontSzie { get; set; }


        /// <summary>
        /// Public field rather than a property.
        /// </summary>
        public MjDataGrid.MjGridMenuStyle mjGridMenuStyle;

        public MjDataGridStyleBuilder()
        {
            UseAlternatingRows = true;

            // Header fore color, row height and font size are not set here, so they keep their
            // default values.
            IsChangeHeaderColor = true;
            HeaderBackColor = System.Windows.Media.Color.FromRgb(204, 226, 244);
            mjGridMenuStyle = MjDataGrid.MjGridMenuStyle.Normal;
        }

    }
}
