/*
 * Provides a date-range input made of two date editors, where datePicker1 holds the start and
 * datePicker2 holds the end. The properties read and write the editors' DateTime values directly.
 * The preset methods (ToDay, ThisMonth, ThisYear and the others) overwrite both values together.
 * The arrow-button and focus handlers keep the end from falling behind the start. btnSetting_Click
 * opens MjDateTermDialog next to the control and copies its two dates back only when the dialog is
 * accepted.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using MjWpfControls;

namespace MjWpfControls
{
    /// <summary>
    /// DateTerm.xaml에 대한 상호 작용 논리
    /// </summary>
    [Description("RalneTia WPF DateTerm")]
    public partial class MjDateTerm : UserControl
    {
        [Description("기간의 시작일자를 yyyy-MM-dd형식으로 구합니다.")]
        [Category("Ralrarex")]
        public string Text1
        {
            get { return datePicker1.DateTime.ToString("yyyy-MM-dd"); }
        }

        [Description("기간의 종료일자를 yyyy-MM-dd형식으로 구합니다.")]
        [Category("Ralrarex")]
        public string Text2
        {
            get { return datePicker2.DateTime.ToString("yyyy-MM-dd"); }
        }


        [Description("기간의 시작일자를 구하거나 설정합니다.")]
        [Category("Ralrarex")]
        public DateTime SelectedDate1
        {
            get { return datePicker1.DateTime; }
            set { datePicker1.DateTime = value; }
        }

        [Description("기간의 종료일자를 구하거나 설정합니다.")]
        [Category("Ralrarex")]
        public DateTime SelectedDate2
        {
            get { return datePicker2.DateTime; }
            set { datePicker2.DateTime = value; }
        }

        /// <summary>
        /// This has the same name as UIElement.Focus but does not override it, so it runs only when
        /// called through a MjDateTerm reference. It puts focus on the start editor.
        /// </summary>
        public void Focus()
        {
            datePicker1.Focus();

        }
        public MjDateTerm()
        {
            InitializeComponent();
            datePicker1.EditValue = DateTime.Today;
            datePicker2.EditValue = DateTime.Today;
        }

        private void btnSetting_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new MjDateTermDialog(datePicker1.DateTime, datePicker2.DateTime);
            // PointToScreen gives device pixels, while Window.Left and Window.Top are in 96-dpi
            // units, so the point is scaled down. For example, at 150% scaling M11 is 1.5, dpiX is
            // 144, and a screen X of 300 becomes 200. Without a PresentationSource the scale falls
            // back to 1.
            Point pt = PointToScreen(new Point(0, 0));

            // PixelsPerDip를 구한다.
            PresentationSource source = PresentationSource.FromVisual(this);
            double dpiX = source != null ? (96.0 * source.CompositionTarget.TransformToDevice.M11) : 96.0;
            double dpiY = source != null ? (96.0 * source.CompositionTarget.TransformToDevice.M22) : 96.0;

            dlg.Left = (double)pt.X * 96.0 / dpiX;
            dlg.Top = (double)pt.Y * 96.0 / dpiY;
            dlg.Owner = Window.GetWindow(this);
            // The editors change only when ShowDialog returns true, so cancelling the dialog
            // leaves the range as it was.
            if (dlg.ShowDialog() == true)
            {
                datePicker1.DateTime = dlg.Date1;
                datePicker2.DateTime = dlg.Date2;
            }

        }

        private void CompareDate()
        {
            if (string.IsNullOrEmpty(datePicker1.Text) || string.IsNullOrEmpty(datePicker2.Text))
            {
                return;
            }

            if (Convert.ToDateTime(datePicker1.Text) > Convert.ToDateTime(datePicker2.Text))
            {
                datePicker2.Text = DateTime.Parse(datePicker1.Text).ToString("yyyy-MM-dd");
            }

        }
        private void datePicker1_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {

        }

        private void datePicker2_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {

        }

        /// <summary>
        /// When the start editor loses focus with a start later than the end, the end is pulled up
        /// to the start. Both texts must parse as dates, because Convert.ToDateTime throws on text
        /// it cannot read.
        /// </summary>
        private void datePicker1_LostFocus(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(datePicker1.Text) || string.IsNullOrEmpty(datePicker2.Text))
            {
                return;
            }

            if (Convert.ToDateTime(datePicker1.Text) > Convert.ToDateTime(datePicker2.Text))
            {
                datePicker2.DateTime = datePicker1.DateTime;
                datePicker2.Text = DateTime.Parse(datePicker1.Text).ToString("yyyy-MM-dd");
            }

        }
        public void ToDay()
        {
            datePicker1.DateTime = DateTime.Today;
            datePicker2.DateTime = datePicker1.DateTime;
        }

        public void ThisMonthToday()
        {
            datePicker1.DateTime = DateTime.Parse(DateTime.Today.ToString("yyyy-MM-01"));
            datePicker2.DateTime = DateTime.Today;
        }

        public void ThisMonth()
        {
            datePicker1.DateTime = DateTime.Parse(DateTime.Today.ToString("yyyy-MM-01"));
            // Adding a month and then subtracting that later day-of-month lands on the last day of
            // the current month. On the 31st, if next month has only 30 days, AddMonths clamps to
            // the 30th, and subtracting 30 days still returns the 31st.
            datePicker2.DateTime = DateTime.Today.AddMonths(1).AddDays(-DateTime.Today.AddMonths(1).Day);
        }

        public void ThisYearToday()
        {
            datePicker1.DateTime = DateTime.Parse(DateTime.Today.ToString("yyyy-01-01"));
            datePicker2.DateTime = DateTime.Today;
        }

        public void ThisYear()
        {
            datePicker1.DateTime = DateTime.Parse(DateTime.Today.ToString("yyyy-01-01"));
            datePicker2.DateTime = DateTime.Parse(DateTime.Today.ToString("yyyy-12-31"));
        }

        /// <summary>
        /// A start-to-end gap of exactly 366 days still returns false, so a full leap year counts
        /// as one year.
        /// </summary>
        public Boolean IsMoreThenOneYear()
        {
            if ((SelectedDate2 - SelectedDate1).Days > 366)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This returns the end minus the start in whole days. It is 0 when both dates are equal
        /// and negative when the end is earlier.
        /// </summary>
        public int Days()
        {
            return (SelectedDate2 - SelectedDate1).Days;
        }

       
        /// <summary>
        /// Enter is turned into a move to the next focusable element. The key is marked handled so
        /// the editor does not also process it. Other keys leave Direction at 0 and pass through.
        /// </summary>
        private void datePicker1_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            Int32 Direction = 0;
            if (e.Key == Key.Return)
            {
                Direction = 1;
            }

            if (Direction != 0)
            {
                var el = e.OriginalSource as UIElement;
                e.Handled = true;

                if (Direction == 1)
                {
                    el.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
                else
                {
                    el.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                }
            }

        }


        /// <summary>
        /// Every spin is marked handled before the keys are checked. With Up held, focus moves to
        /// the previous element, and with Down held, it moves to the next.
        /// </summary>
        private void datePicker1_Spin(object sender, DevExpress.Xpf.Editors.SpinEventArgs e)
        {
            e.Handled = true;

            Int32 Direction = 0;
            if (Keyboard.IsKeyDown(Key.Up))
            {
                Direction = -1;
            }
            else if (Keyboard.IsKeyDown(Key.Down))
            {
                Direction = 1;
            }

            if (Direction != 0)
            {
                var el = e.OriginalSource as UIElement;

                if (Direction == 1)
                {
                    el.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
                else
                {
                    el.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                }
            }
        }

        /// <summary>
        /// Moving the start forward can pass the end. In that case the end is set equal to the
        /// start and the start editor is reselected.
        /// </summary>
        private void btnUp1_Click(object sender, RoutedEventArgs e)
        {
            datePicker1.DateTime = datePicker1.DateTime.AddDays(1);

            if (!string.IsNullOrEmpty(datePicker1.Text) && !string.IsNullOrEmpty(datePicker2.Text) &&
                Convert.ToDateTime(datePicker1.Text) > Convert.ToDateTime(datePicker2.Text))
            {
                datePicker2.DateTime = datePicker1.DateTime;
                datePicker2.Text = DateTime.Parse(datePicker1.Text).ToString("yyyy-MM-dd");

                datePicker1.SelectAll();
                datePicker1.Focus();

            }

        }

        /// <summary>
        /// Moving the start earlier or the end later cannot break start ≤ end, so these handlers do
        /// no checks.
        /// </summary>
        private void btnDn1_Click(object sender, RoutedEventArgs e)
        {
            datePicker1.DateTime = datePicker1.DateTime.AddDays(-1);

        }

        private void btnUp2_Click(object sender, RoutedEventArgs e)
        {
            datePicker2.DateTime = datePicker2.DateTime.AddDays(1);

        }

        /// <summary>
        /// The end steps back only while start + 1 day ≤ end, so it never goes below the start.
        /// When both dates are equal, or the start text is empty, nothing changes.
        /// </summary>
        private void btnDn2_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(datePicker1.Text) && Convert.ToDateTime(datePicker1.Text).AddDays(1) <= datePicker2.DateTime)
            {
                datePicker2.DateTime = datePicker2.DateTime.AddDays(-1);
            }
        }





    }
}
