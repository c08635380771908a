/*
 * Asks for one size value and checks it against the limits for the kind of size passed in: row
 * height 20 to 99, font size and print header font 8 to 30, and print title font 8 to 50, with
 * both ends allowed. The caller reads ChangeSize after the dialog returns true. Cancelling sets
 * DialogResult to false and leaves ChangeSize at 0. The labels and the starting text are filled in
 * when the window is first rendered.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using MjLib;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Grid.ConditionalFormatting;

namespace MjWpfControls
{
    internal partial class MJDataGridSizePopup : Window
    {
        /// <summary>
        /// Stays 0 unless OK passes every check, so it only has meaning when the dialog result is
        /// true.
        /// </summary>
        public double ChangeSize = 0;

        SizeChangeType m_type;

        /// <summary>
        /// Text placed in the box at first render; it is not checked until the user presses OK.
        /// </summary>
        string m_size;

        public MJDataGridSizePopup(SizeChangeType _type, string _size)
        {
            InitializeComponent();

            m_type = _type;
            m_size = _size;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // An empty or non-numeric box is rejected first, because double.Parse would throw on it.
            double parsedSize;
            if (txtSize.Text.ToString().Equals(string.Empty) || !double.TryParse(txtSize.Text.ToString(), out parsedSize))
            {
                MessageBox.Show(Properties.Resources.Str027);
                return;
            }

            // Example with RowHeight: "19" is rejected with the minimum 20, while "45" goes on to
            // the assignment below. A type not named in these branches gets no range check, so any
            // number is accepted.
            if (m_type == SizeChangeType.RowHeight)
            {
                if (double.Parse(txtSize.Text.ToString()) < 20)
                {
                    MessageBox.Show(string.Format(Properties.Resources.Str028, 20));
                    return;
                }
                else if (double.Parse(txtSize.Text.ToString()) > 99)
                {
                    MessageBox.Show(string.Format(Properties.Resources.Str029, 99));
                    return;
                }
            }
            else if (m_type == SizeChangeType.FontSize)
            {
                if (double.Parse(txtSize.Text.ToString()) < 8)
                {
                    MessageBox.Show(string.Format(Properties.Resources.Str030, 8));
                    return;
                }
                else if (double.Parse(txtSize.Text.ToString()) > 30)
                {
                    MessageBox.Show(string.Format(Properties.Resources.Str031, 30));
                    return;
                }
            }
            else if (m_type == SizeChangeType.PrintTitleFont)
            {
                if (double.Parse(txtSize.Text.ToString()) < 8)
                {
                    MessageBox.Show(string.Format(Properties.Resources.Str030, 8));
                    return;
                }
                else if (double.Parse(txtSize.Text.ToString()) > 50)
                {
                    MessageBox.Show(string.Format(Properties.Resources.Str031, 50));
                    return;
                }
            }
            else if (m_type == SizeChangeType.PrintHaderFont)
            {
                if (double.Parse(txtSize.Text.ToString()) < 8)
                {
                    MessageBox.Show(string.Format(Properties.Resources.Str030, 8));
                    return;
                }
                else if (double.Parse(txtSize.Text.ToString()) > 30)
                {
                    MessageBox.Show(string.Format(Properties.Resources.Str031, 30));
                    return;
                }
            }

            // Setting DialogResult to true on a window shown with ShowDialog closes it and makes
            // ShowDialog return true.
            ChangeSize = double.Parse(txtSize.Text.ToString());
            this.DialogResult = true;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Closes the dialog with a false result, leaving ChangeSize unchanged.
            this.DialogResult = false;
        }

        private void MJDataGridSizePopup_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// The labels depend on m_type; a type outside these four keeps its existing labels. The
        /// box is filled and focused each time this handler runs.
        /// </summary>
        private void MJDataGridSizePopup_Rendered(object sender, EventArgs e)
        {
            if (m_type == SizeChangeType.RowHeight)
            {
                lblTitle.Content = Properties.Resources.Str033;
                lblDefaultSize.Content = Properties.Resources.Str034;
            }
            else if (m_type == SizeChangeType.FontSize)
            {
                lblTitle.Content = Properties.Resources.Str035;
                lblDefaultSize.Content = Properties.Resources.Str036;
            }
            else if (m_type == SizeChangeType.PrintTitleFont)
            {
                lblTitle.Content = Properties.Resources.Str037;
                lblDefaultSize.Content = Properties.Resources.Str038;
            }
            else if (m_type == SizeChangeType.PrintHaderFont)
            {
                lblTitle.Content = Properties.Resources.Str039;
                lblDefaultSize.Content = Properties.Resources.Str036;
            }
            txtSize.Text = m_size;
            txtSize.Focus();
        }


    }
}
