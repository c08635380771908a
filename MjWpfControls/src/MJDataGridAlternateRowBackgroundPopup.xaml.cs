/*
 * Lets the user pick a color in a modal dialog. The constructor seeds the color editor with the
 * caller's color, OK copies the editor's color into mColor and closes with a true result, and
 * Close closes with false and leaves mColor untouched.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using MjLib.Controls;
using MjLib.Extend;
using System.Windows.Media;



namespace MjWpfControls
{
    /// <summary>
    /// MJDataGridAlternateRowBackgroundPopup.xaml에 대한 상호 작용 논리
    /// </summary>
    internal partial class MJDataGridAlternateRowBackgroundPopup : Window
    {
        /// <summary>
        /// Only OK sets this, so a caller should read it only after ShowDialog returns true.
        /// </summary>
        public Color mColor;

        public MJDataGridAlternateRowBackgroundPopup(Color _sCol)
        {
            InitializeComponent();

            popupColorEdit1.Color = _sCol;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            mColor = popupColorEdit1.Color;

            DialogResult = true;
        }


        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void MJDataGridAlternateRowBackgroundPopup_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void MJDataGridAlternateRowBackgroundPopup_Rendered(object sender, EventArgs e)
        {
        }
    }
}
