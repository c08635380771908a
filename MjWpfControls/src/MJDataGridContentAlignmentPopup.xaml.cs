/*
 * Lets the user choose a vertical content alignment in a modal dialog. The constructor keeps the
 * caller's alignment, and the Loaded handler checks the matching radio button. OK maps the checked
 * button back into VerticalType and closes with a true result, while Close closes with false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using MjLib.Controls;
using MjLib.Extend;


namespace MjWpfControls
{
    /// <summary>
    /// MJDataGridContentAlignmentPopup.xaml에 대한 상호 작용 논리
    /// </summary>
    internal partial class MJDataGridContentAlignmentPopup : Window
    {
        public MjVerticalAlignment VerticalType;
        /// <summary>
        /// Only the Loaded handler reads this, to pick the radio button that starts out checked.
        /// </summary>
        private MjVerticalAlignment m_Vertical;

        public MJDataGridContentAlignmentPopup(MjVerticalAlignment _type)
        {
            InitializeComponent();

            m_Vertical = _type;
        }
        
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // If none of the three buttons is checked, VerticalType keeps whatever value it held
            // before OK.
            if (rdoVertical1.IsChecked == true)
            {
                VerticalType = MjVerticalAlignment.Top;
            }
            else if (rdoVertical2.IsChecked == true)
            {
                VerticalType = MjVerticalAlignment.Middle;
            }
            else if (rdoVertical3.IsChecked == true)
            {
                VerticalType = MjVerticalAlignment.Bottom;
            }

            DialogResult = true;
        }
        

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
        
        private void MJDataGridContentAlignmentPopup_Loaded(object sender, RoutedEventArgs e)
        {
            // A value other than Top, Middle or Bottom leaves every button unchecked.
            if (m_Vertical == MjVerticalAlignment.Top)
            {
                rdoVertical1.IsChecked = true;
            }
            else if (m_Vertical == MjVerticalAlignment.Middle)
            {
                rdoVertical2.IsChecked = true;
            }
            else if (m_Vertical == MjVerticalAlignment.Bottom)
            {
                rdoVertical3.IsChecked = true;
            }
        }

        private void MJDataGridContentAlignmentPopup_Rendered(object sender, EventArgs e)
        {
        }
    }
}
