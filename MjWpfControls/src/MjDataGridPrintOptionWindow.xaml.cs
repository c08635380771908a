/*
 * Lets the user edit the print settings held in the connected grid's mjdatagridprintoption object:
 * date printing, cell wrapping, title, header and cell font sizes, line height and vertical
 * alignment. When the window loads, the values are copied from that object into the controls. Save
 * checks every box with IsValid, and only then writes the values straight back into the same
 * object and closes. Nothing in this code writes to the object except Save. A separate button
 * opens the print column window, which saves its own choices.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Grid;
using System;
using System.Windows;

namespace MjWpfControls
{
    public partial class MjDataGridPrintOptionWindow : Window
    {
        /// <summary>
        /// The grid whose mjdatagridprintoption object is read and written. It is null only when
        /// the constructor received null, and Window_Loaded catches that.
        /// </summary>
        MjDataGrid m_dataGrid = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="grid">연결할 Grid</param>
        public MjDataGridPrintOptionWindow(MjDataGrid grid)
        {
            InitializeComponent();

            m_dataGrid = grid;
        }

        /// <summary>
        /// Checks that a grid is connected
        /// </summary>
        private bool InitControls()
        {
            // A null grid shows a message and returns false, so the caller must stop before
            // anything touches m_dataGrid.
            if (m_dataGrid == null)
            {
                MessageBox.Show(Properties.Resources.Str020);
                return false;
            }
            return true;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The grid check must come before LoadSettings, which dereferences m_dataGrid; on
            // failure the window closes as soon as it loads.
            if (!InitControls())
            {
                Close();
                return;
            }

            LoadSettings();
        }

        private void LoadSettings()
        {
            // Copies the current options into the controls. The numbers are shown with ToString in
            // the current culture and are read back with double.Parse in that same culture.
            chkDatePrint.IsChecked = m_dataGrid.mjdatagridprintoption.PrintDate;
            chkWorkWrap.IsChecked = m_dataGrid.mjdatagridprintoption.WorkWrap;
            txtTitleFontSize.Text = m_dataGrid.mjdatagridprintoption.PrintTitleFont.ToString();
            txtHeaderFontSize.Text = m_dataGrid.mjdatagridprintoption.PrintHeaderFont.ToString();
            txtFontSize.Text = m_dataGrid.mjdatagridprintoption.PrintTextFont.ToString();
            txtHeightSize.Text = m_dataGrid.mjdatagridprintoption.PrintLineHeight.ToString();

            // If the stored alignment is none of these three values, no radio button is checked,
            // and Save then leaves the alignment as it was because none of its branches match.
            if (m_dataGrid.mjdatagridprintoption.PrintVerticalAlignment == MjVerticalAlignment.Top)
            {
                rdoVertical1.IsChecked = true;
            }
            else if (m_dataGrid.mjdatagridprintoption.PrintVerticalAlignment == MjVerticalAlignment.Middle)
            {
                rdoVertical2.IsChecked = true;
            }
            else if (m_dataGrid.mjdatagridprintoption.PrintVerticalAlignment == MjVerticalAlignment.Bottom)
            {
                rdoVertical3.IsChecked = true;
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // IsValid has already checked that all four boxes parse as numbers and lie within
            // range, so the double.Parse calls below do not throw on their text.
            if (!IsValid())
            {
                return;
            }

            // Values go directly into the grid's option object, so each takes effect as soon as
            // its line runs, with no copy to discard.
            m_dataGrid.mjdatagridprintoption.PrintDate = (bool)chkDatePrint.IsChecked;
            m_dataGrid.mjdatagridprintoption.WorkWrap = (bool)chkWorkWrap.IsChecked;
            m_dataGrid.mjdatagridprintoption.PrintTitleFont = double.Parse(txtTitleFontSize.Text.ToString());
            m_dataGrid.mjdatagridprintoption.PrintHeaderFont = double.Parse(txtHeaderFontSize.Text.ToString());

            if (rdoVertical1.IsChecked == true)
            {
                m_dataGrid.mjdatagridprintoption.PrintVerticalAlignment = MjVerticalAlignment.Top;
            }
            else if (rdoVertical2.IsChecked == true)
            {
                m_dataGrid.mjdatagridprintoption.PrintVerticalAlignment = MjVerticalAlignment.Middle;
            }
            else if (rdoVertical3.IsChecked == true)
            {
                m_dataGrid.mjdatagridprintoption.PrintVerticalAlignment = MjVerticalAlignment.Bottom;
            }
            m_dataGrid.mjdatagridprintoption.PrintTextFont = double.Parse(txtFontSize.Text.ToString());
            m_dataGrid.mjdatagridprintoption.PrintLineHeight = double.Parse(txtHeightSize.Text.ToString());
            this.Close();
        }

        private void btnSetupAllowPrint_Click(object sender, RoutedEventArgs e)
        {
            // Opened modally with this window's own owner as its owner. The column choices it
            // saves go straight to the grid's columns whether or not this window is later saved.
            PrintColumnSelectWindow Dlg = new PrintColumnSelectWindow(m_dataGrid);
            Dlg.Owner = this.Owner;
            Dlg.ShowDialog();
        }

        /// <summary>
        /// Same limits as the size popup: title font 8 to 50, header font 8 to 30, cell font 8 to
        /// 30, line height 20 to 99, with both ends allowed. Each box is checked for a number before
        /// it is parsed, and the first failure stops the check.
        /// </summary>
        private bool IsValid()
        {
            if (!IsNumber(txtTitleFontSize.Text.ToString()))
            {
                MessageBox.Show(Properties.Resources.Str021);
                return false;
            }
            if (!IsNumber(txtHeaderFontSize.Text.ToString()))
            {
                MessageBox.Show(Properties.Resources.Str021);
                return false;
            }
            // Ranges are checked only after both the title and header boxes are known to be
            // numbers. Example: a title of "7.5" fails the first check, while "50" passes because
            // only values above 50 are rejected.
            if (double.Parse(txtTitleFontSize.Text.ToString()) < 8)
            {
                MessageBox.Show(string.Format(Properties.Resources.Str030, 8));
                return false;
            }
            else if (double.Parse(txtTitleFontSize.Text.ToString()) > 50)
            {
                MessageBox.Show(string.Format(Properties.Resources.Str031, 50));
                return false;
            }
            if (double.Parse(txtHeaderFontSize.Text.ToString()) < 8)
            {
                MessageBox.Show(string.Format(Properties.Resources.Str030, 8));
                return false;
            }
            else if (double.Parse(txtHeaderFontSize.Text.ToString()) > 30)
            {
                MessageBox.Show(string.Format(Properties.Resources.Str031, 30));
                return false;
            }


            // The cell font box is tested only after the title and header limits have passed, so a
            // wrong title size is reported before an empty cell font box.
            if (!IsNumber(txtFontSize.Text.ToString()))
            {
                MessageBox.Show(Properties.Resources.Str021);
                return false;
            }
            if (double.Parse(txtFontSize.Text.ToString()) < 8)
            {
                MessageBox.Show(string.Format(Properties.Resources.Str030, 8));
                return false;
            }
            else if (double.Parse(txtFontSize.Text.ToString()) > 30)
            {
                MessageBox.Show(string.Format(Properties.Resources.Str031, 30));
                return false;
            }

            if (!IsNumber(txtHeightSize.Text.ToString()))
            {
                MessageBox.Show(Properties.Resources.Str021);
                return false;
            }
            // Example: "20" and "99" pass, while "19.9" and "99.5" fail.
            if (double.Parse(txtHeightSize.Text.ToString()) < 20)
            {
                MessageBox.Show(string.Format(Properties.Resources.Str028, 20));
                return false;
            }
            else if (double.Parse(txtHeightSize.Text.ToString()) > 99)
            {
                MessageBox.Show(string.Format(Properties.Resources.Str029, 99));
                return false;
            }


            return true;
        }

        /// <summary>
        /// TryParse uses the current culture; empty text or letters give false, and the parsed
        /// value is discarded.
        /// </summary>
        private static bool IsNumber(string text)
        {
            double value;
            return double.TryParse(text, out value);
        }
    }
}
