/*
 * A WPF dialog lets the user choose a start and end date in two DevExpress date editors, either by
 * typing or by pressing preset buttons. Preset buttons cover days, weeks, months, quarters,
 * halves, years and recent spans, and each calls a SetTerm helper. That helper writes both editors
 * and, when asked, raises the OK button's Click, so the range is committed and the dialog closes
 * in one press. Prev/next buttons call the same helpers from the current start date without
 * committing, so the user can step the range and then press OK. OK copies the editors into Date1
 * and Date2, which the caller reads after the dialog closes, while other handlers keep the start
 * from passing the end and move focus on Enter or arrow spins.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace MjWpfControls
{
    /// <summary>
    /// MjDateTermDialog.xaml에 대한 상호 작용 논리
    /// </summary>
    internal partial class MjDateTermDialog : Window
    {
        /// <summary>
        /// Set when a year step pulls the start from February 29 to February 28, so that a later
        /// step landing in a leap year can restore day 29; m_bLeapYear2 does the same for the end
        /// editor.
        /// </summary>
        private bool m_bLeapYear1 = false;
        private bool m_bLeapYear2 = false;

        /// <summary>
        /// Stores the incoming range in Date1 and Date2 and shows it in the editors; if the user
        /// cancels, Date1 and Date2 still hold these constructor values.
        /// </summary>
        public MjDateTermDialog(DateTime _date1, DateTime _date2)
        {
            InitializeComponent();

            Date1 = _date1;
            Date2 = _date2;

            // The editors first receive the range through EditValue; the Loaded handler sets their
            // DateTime from the same properties again.
            this.datePicker1.EditValue = Date1;
            this.datePicker2.EditValue = Date2;
        }

        /// <summary>
        /// Read by the caller after the dialog closes; only the constructor and the OK handler
        /// write them.
        /// </summary>
        public DateTime Date1 { get; private set; }
        public DateTime Date2 { get; private set; }

        private void MjDateTimeSettingForm_Loaded(object sender, EventArgs e)
        {
            datePicker1.DateTime = Date1;
            datePicker2.DateTime = Date2;

            // Quarter of today's month: for May, 5 / 3 = 1.67 rounds up to 2, so the button named
            // btnQuart2 is looked up by name and shown in bold.
            int nQuat = (int)Math.Ceiling((double)DateTime.Today.Month / 3);
            Button btnQuat = (Button)this.FindName("btnQuart" + nQuat);
            btnQuat.FontWeight = System.Windows.FontWeights.Bold;

            // January to June marks the first-half button in bold, July to December the
            // second-half button.
            if (DateTime.Today.Month < 7)
                btnQuat = this.btnHalf1;
            else
                btnQuat = this.btnHalf2;
            btnQuat.FontWeight = System.Windows.FontWeights.Bold;
        }
        /// <summary>
        /// Copies the editors into the public properties; setting DialogResult to true closes a
        /// window shown with ShowDialog and returns true to the caller. The SetTerm helpers raise
        /// this Click to commit a preset at once.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            Date1 = datePicker1.DateTime;
            Date2 = datePicker2.DateTime;
            this.DialogResult = true;
        }
        /// <summary>
        /// DialogResult false closes the dialog, and Date1 and Date2 keep the values given to the
        /// constructor.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
        private void datePicker1_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
        }

        private void datePicker2_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
        }

        /// <summary>
        /// When the start editor loses focus with both texts present and the start later than the
        /// end, the end is moved onto the start, so typing cannot leave the range reversed. Both
        /// texts are parsed with Convert.ToDateTime under the current culture.
        /// </summary>
        private void datePicker1_LostFocus(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(datePicker1.Text) || string.IsNullOrEmpty(datePicker2.Text))
                return;

            if (Convert.ToDateTime(datePicker1.Text) > Convert.ToDateTime(datePicker2.Text))
            {
                datePicker2.DateTime = datePicker1.DateTime;
                // The end's text is rewritten as yyyy-MM-dd so that its display matches the copied
                // value.
                datePicker2.Text = DateTime.Parse(datePicker1.Text).ToString("yyyy-MM-dd");
            }

        }

        /// <summary>
        /// Returns the first day of the month holding _date and keeps its time of day; the try
        /// block around it only writes trace lines to the console. For 2024-03-17, AddDays(1 - 17)
        /// gives 2024-03-01.
        /// </summary>
        DateTime FirstDayOfMonth(DateTime _date)
        {
            try
            {
                Console.WriteLine(string.Format("TEST FirstDayOfMonth_1 : {0}", _date.ToString()));
                // A date already on day 1 is moved to day 2 first; the return still lands on day 1
                // of the same month.
                if (_date.Day == 1) _date = _date.AddDays(1);
                Console.WriteLine(string.Format("TEST FirstDayOfMonth_2 : {0}", _date.AddDays(1 - _date.Day).ToString()));
                Console.WriteLine("=======================");
            }
            catch (Exception exception)
            {
                Console.WriteLine("FirstDayOfMonth ERROR");
                Console.WriteLine(exception.Message.ToString());
                Console.WriteLine("=======================");
            }

            return _date.AddDays(1 - _date.Day);
        }

        /// <summary>
        /// Returns the last day of the month holding _date by stepping one month ahead and then
        /// back by that date's day number. For 2024-03-15, AddMonths(1) gives 2024-04-15, and
        /// subtracting 15 days gives 2024-03-31. For 2024-01-31, AddMonths clamps to 2024-02-29,
        /// and subtracting 29 days gives 2024-01-31.
        /// </summary>
        DateTime LastDayOfMonth(DateTime _date)
        {
            try
            {
                Console.WriteLine(string.Format("TEST LastDayOfMonth_1 : {0}", _date.ToString()));
                Console.WriteLine(string.Format("TEST LastDayOfMonth_2 : {0}", _date.AddMonths(1).AddDays(-_date.AddMonths(1).Day).ToString()));
                Console.WriteLine("=======================");
            }
            catch (Exception exception)
            {
                Console.WriteLine("LastDayOfMonth ERROR");
                Console.WriteLine(exception.Message.ToString());
                Console.WriteLine("=======================");
            }
            return _date.AddMonths(1).AddDays(-_date.AddMonths(1).Day);
        }

        /// <summary>
        /// Runs the same start-after-end check as the lost-focus handler, but copies the start's
        /// text into the end with a time part included.
        /// </summary>
        private void CompareDate()
        {
            if (string.IsNullOrEmpty(datePicker1.Text) || string.IsNullOrEmpty(datePicker2.Text))
                return;

            if (Convert.ToDateTime(datePicker1.Text) > Convert.ToDateTime(datePicker2.Text))
                datePicker2.Text = DateTime.Parse(datePicker1.Text).ToString("yyyy-MM-dd HH:mm:ss");

        }

        /// <summary>
        /// Sets a one-day range, with both editors given _date shifted by _addDays. With isOkClick
        /// true the OK button's Click is raised, which commits and closes the dialog; the prev/next
        /// buttons pass false to keep it open.
        /// </summary>
        void SetTermDay(DateTime _date, int _addDays, bool isOkClick)
        {
            datePicker1.DateTime = _date.AddDays(_addDays);
            datePicker2.DateTime = datePicker1.DateTime;

            if (isOkClick)
                this.btnOK.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
        }

        private void btnDay1_Click(object sender, RoutedEventArgs e)
        {
            // The day presets are offsets from today of -2, -1, 0 and +1 days, and each is
            // committed at once.
            SetTermDay(DateTime.Today, -2, true);
        }

        private void btnDay2_Click(object sender, RoutedEventArgs e)
        {
            SetTermDay(DateTime.Today, -1, true);
        }

        private void btnDay3_Click(object sender, RoutedEventArgs e)
        {
            SetTermDay(DateTime.Today, +0, true);
        }

        private void btnDay4_Click(object sender, RoutedEventArgs e)
        {
            SetTermDay(DateTime.Today, +1, true);
        }

        /// <summary>
        /// Sets a Sunday-to-Saturday week. DayOfWeek counts Sunday as 0, so subtracting it reaches
        /// that week's Sunday, and then _addWeeks whole weeks are added. For a Wednesday (3) with
        /// _addWeeks -1, the start is 7 * -1 - 3 = 10 days back, a Sunday, and the end falls six
        /// days later, on a Saturday.
        /// </summary>
        void SetTermWeek(DateTime _date, int _addWeeks, bool isOkClick)
        {
            int nOffset = (int)_date.DayOfWeek;
            datePicker1.DateTime = _date.AddDays(7 * _addWeeks - nOffset);
            datePicker2.DateTime = datePicker1.DateTime.AddDays(6);

            if (isOkClick)
                this.btnOK.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
        }
        private void btnWeek1_Click(object sender, RoutedEventArgs e)
        {
            // The week presets are two weeks ago, last week, this week and next week, all taken
            // relative to today.
            SetTermWeek(DateTime.Today, -2, true);
        }

        private void btnWeek2_Click(object sender, RoutedEventArgs e)
        {
            SetTermWeek(DateTime.Today, -1, true);
        }

        private void btnWeek3_Click(object sender, RoutedEventArgs e)
        {
            SetTermWeek(DateTime.Today, 0, true);
        }

        private void btnWeek4_Click(object sender, RoutedEventArgs e)
        {
            SetTermWeek(DateTime.Today, 1, true);
        }

        /// <summary>
        /// Shifts _date by _addMonths, then sets the range from the first to the last day of that
        /// month. AddMonths clamps the day, so 2024-03-31 moved by -1 becomes 2024-02-29 and the
        /// range runs from 2024-02-01 to 2024-02-29. Each editor is set in its own try block, so a
        /// failure on one still lets the other be set and the OK Click be raised.
        /// </summary>
        void SetTermMonth(DateTime _date, int _addMonths, bool isOkClick)
        {
            DateTime date = _date.AddMonths(_addMonths);
            Console.WriteLine(string.Format("TEST Date0 : {0}", date.ToString()));
            Console.WriteLine("=======================");
            try
            {
                datePicker1.DateTime = FirstDayOfMonth(date);
            }
            catch (Exception exception)
            {
                Console.WriteLine("ERROR_1");
                Console.WriteLine(exception.Message.ToString());
                Console.WriteLine("=======================");
            }
            try
            {
                datePicker2.DateTime = LastDayOfMonth(date);
            }
            catch (Exception exception)
            {
                Console.WriteLine("ERROR_2");
                Console.WriteLine(exception.Message.ToString());
                Console.WriteLine("=======================");
            }
            if (isOkClick)
                this.btnOK.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
        }

        private void btnMonth1_Click(object sender, RoutedEventArgs e)
        {
            SetTermMonth(DateTime.Today, -2, true);
        }

        private void btnMonth2_Click(object sender, RoutedEventArgs e)
        {
            SetTermMonth(DateTime.Today, -1, true);
        }

        private void btnMonth3_Click(object sender, RoutedEventArgs e)
        {
            SetTermMonth(DateTime.Today, 0, true);
        }

        private void btnMonth4_Click(object sender, RoutedEventArgs e)
        {
            SetTermMonth(DateTime.Today, 1, true);
        }

        /// <summary>
        /// Sets a whole calendar year, January 1 to December 31 of _date's year plus _addYears; the
        /// time of day is dropped.
        /// </summary>
        void SetTermYear(DateTime _date, int _addYears, bool isOkClick)
        {
            int nYear = _date.Year + _addYears;

            datePicker1.DateTime = new DateTime(nYear, 1, 1);
            datePicker2.DateTime = new DateTime(nYear, 12, 31);

            if (isOkClick)
                this.btnOK.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
        }

        private void btnYear1_Click(object sender, RoutedEventArgs e)
        {
            // The year presets are two years ago, last year, this year and next year, all counted
            // from today.
            SetTermYear(DateTime.Today, -2, true);
        }

        private void btnYear2_Click(object sender, RoutedEventArgs e)
        {
            SetTermYear(DateTime.Today, -1, true);
        }

        private void btnYear3_Click(object sender, RoutedEventArgs e)
        {
            SetTermYear(DateTime.Today, 0, true);
        }

        private void btnYear4_Click(object sender, RoutedEventArgs e)
        {
            SetTermYear(DateTime.Today, 1, true);
        }

        /// <summary>
        /// Sets quarter _qt of _year. Quarter 2 gives end month 6 and start month 4, so the range
        /// is April 1 to June 30. A _qt outside 1 to 4 yields a month outside 1 to 12, which the
        /// DateTime constructor rejects with an exception.
        /// </summary>
        void SetTermQuart(int _year, int _qt, bool isOkClick)
        {
            int nEndMonth = _qt * 3;
            int nStartMonth = nEndMonth - 2;

            datePicker1.DateTime = new DateTime(_year, nStartMonth, 1);
            datePicker2.DateTime = LastDayOfMonth(new DateTime(_year, nEndMonth, 1));

            if (isOkClick)
                this.btnOK.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
        }

        private void btnQuart1_Click(object sender, RoutedEventArgs e)
        {
            // The first quarter always uses the current year.
            SetTermQuart(DateTime.Today.Year, 1, true);
        }

        private void btnQuart2_Click(object sender, RoutedEventArgs e)
        {
            // Before April the second quarter of this year has not started, so last year's is
            // used; the third and fourth quarter buttons do the same before July and before
            // October.
            int nYear = DateTime.Today.Year;
            if (DateTime.Today.Month < 4)
                nYear--;

            SetTermQuart(nYear, 2, true);
        }

        private void btnQuart3_Click(object sender, RoutedEventArgs e)
        {
            int nYear = DateTime.Today.Year;
            if (DateTime.Today.Month < 7)
                nYear--;

            SetTermQuart(nYear, 3, true);
        }

        private void btnQuart4_Click(object sender, RoutedEventArgs e)
        {
            int nYear = DateTime.Today.Year;
            if (DateTime.Today.Month < 10)
                nYear--;

            SetTermQuart(nYear, 4, true);
        }

        /// <summary>
        /// Sets half-year _half of _year: half 1 runs from January 1 to June 30, and half 2 from
        /// July 1 to December 31.
        /// </summary>
        void SetTermHalf(int _year, int _half, bool isOkClick)
        {
            int nEndMonth = _half * 6;
            int nStartMonth = nEndMonth - 5;

            datePicker1.DateTime = new DateTime(_year, nStartMonth, 1);
            datePicker2.DateTime = LastDayOfMonth(new DateTime(_year, nEndMonth, 1));

            if (isOkClick)
                this.btnOK.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
        }

        private void btnHalf1_Click(object sender, RoutedEventArgs e)
        {
            SetTermHalf(DateTime.Today.Year, 1, true);
        }

        private void btnHalf2_Click(object sender, RoutedEventArgs e)
        {
            // Before July this year's second half has not started, so last year's second half is
            // chosen.
            int nYear = DateTime.Today.Year;
            if (DateTime.Today.Month < 7)
                nYear--;

            SetTermHalf(nYear, 2, true);
        }

        /// <summary>
        /// Sets a range that ends today and starts _addDays days earlier; the presets go back 30,
        /// 60, 90, 180 and 365 days.
        /// </summary>
        void SetTermLatest(int _addDays, bool isOkClick)
        {
            datePicker1.DateTime = DateTime.Today.AddDays(_addDays);
            datePicker2.DateTime = DateTime.Today;

            if (isOkClick)
                this.btnOK.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
        }
        private void btnLatest1_Click(object sender, RoutedEventArgs e)
        {
            SetTermLatest(-30, true);
        }

        private void btnLatest2_Click(object sender, RoutedEventArgs e)
        {
            SetTermLatest(-60, true);
        }

        private void btnLatest3_Click(object sender, RoutedEventArgs e)
        {
            SetTermLatest(-90, true);
        }

        private void btnLatest4_Click(object sender, RoutedEventArgs e)
        {
            SetTermLatest(-180, true);
        }

        private void btnLatest5_Click(object sender, RoutedEventArgs e)
        {
            SetTermLatest(-365, true);
        }

        /// <summary>
        /// Moves both editors by _addYears years while keeping month and day, and handles each end
        /// on its own with its own leap flag. February 29 becomes February 28 and sets the flag; a
        /// later February 28 with the flag set returns to the 29th only if the target year is a
        /// leap year, and then clears the flag. Trace: 2024-02-29 stepped forward gives 2025-02-28
        /// with the flag set, 2026 and 2027 stay on the 28th, and 2028 gives 2028-02-29. Without
        /// the flag, February 28 stays on the 28th even in a leap year.
        /// </summary>
        void SetTermYear_Move(int _addYears, bool isOkClick)
        {
            if (datePicker1.DateTime.Month == 2)//29
                if (datePicker1.DateTime.Day == 29)
                {
                    // Only +1 and -1 are passed here, so from February 29 the target year is never
                    // a leap year and day 28 is used instead.
                    datePicker1.DateTime = new DateTime(datePicker1.DateTime.Year + _addYears, datePicker1.DateTime.Month, datePicker1.DateTime.Day - 1);
                    m_bLeapYear1 = true;
                }
                else
                {
                    if (m_bLeapYear1)
                    {
                        if (DateTime.IsLeapYear(datePicker1.DateTime.Year + _addYears))
                        {
                            datePicker1.DateTime = new DateTime(datePicker1.DateTime.Year + _addYears, datePicker1.DateTime.Month, datePicker1.DateTime.Day + 1);
                            m_bLeapYear1 = false;
                        }
                        else
                        {
                            datePicker1.DateTime = new DateTime(datePicker1.DateTime.Year + _addYears, datePicker1.DateTime.Month, datePicker1.DateTime.Day);
                        }
                    }
                    else
                        datePicker1.DateTime = new DateTime(datePicker1.DateTime.Year + _addYears, datePicker1.DateTime.Month, datePicker1.DateTime.Day);
                }
            else
            {
                // This branch runs for months other than February, so a flag still set after an
                // end leaves February is cleared and the day is kept, e.g. 03-10 stays 03-10.
                m_bLeapYear1 = false;
                if (m_bLeapYear1)
                {
                    if (DateTime.IsLeapYear(datePicker1.DateTime.Year + _addYears))
                    {
                        datePicker1.DateTime = new DateTime(datePicker1.DateTime.Year + _addYears, datePicker1.DateTime.Month, datePicker1.DateTime.Day + 1);
                        m_bLeapYear1 = false;
                    }
                    else
                    {
                        datePicker1.DateTime = new DateTime(datePicker1.DateTime.Year + _addYears, datePicker1.DateTime.Month, datePicker1.DateTime.Day);
                    }
                }
                else
                    datePicker1.DateTime = new DateTime(datePicker1.DateTime.Year + _addYears, datePicker1.DateTime.Month, datePicker1.DateTime.Day);
            }

            // The end editor follows the same rules with m_bLeapYear2, so each end keeps its own
            // leap state; a start on 02-29 and an end on 03-31, for instance, are handled
            // differently.
            if (datePicker2.DateTime.Month == 2)//29
                if (datePicker2.DateTime.Day == 29)
                {
                    datePicker2.DateTime = new DateTime(datePicker2.DateTime.Year + _addYears, datePicker2.DateTime.Month, datePicker2.DateTime.Day - 1);
                    m_bLeapYear2 = true;
                }
                else
                {
                    if (m_bLeapYear2)
                    {
                        if (DateTime.IsLeapYear(datePicker2.DateTime.Year + _addYears))
                        {
                            datePicker2.DateTime = new DateTime(datePicker2.DateTime.Year + _addYears, datePicker2.DateTime.Month, datePicker2.DateTime.Day + 1);
                            m_bLeapYear2 = false;
                        }
                        else
                        {
                            datePicker2.DateTime = new DateTime(datePicker2.DateTime.Year + _addYears, datePicker2.DateTime.Month, datePicker2.DateTime.Day);
                        }
                    }
                    else
                        datePicker2.DateTime = new DateTime(datePicker2.DateTime.Year + _addYears, datePicker2.DateTime.Month, datePicker2.DateTime.Day);
                }
            else
            {
                m_bLeapYear2 = false;
                if (m_bLeapYear2)
                {
                    if (DateTime.IsLeapYear(datePicker2.DateTime.Year + _addYears))
                    {
                        datePicker2.DateTime = new DateTime(datePicker2.DateTime.Year + _addYears, datePicker2.DateTime.Month, datePicker2.DateTime.Day + 1);
                        m_bLeapYear2 = false;
                    }
                    else
                    {
                        datePicker2.DateTime = new DateTime(datePicker2.DateTime.Year + _addYears, datePicker2.DateTime.Month, datePicker2.DateTime.Day);
                    }
                }
                else
                    datePicker2.DateTime = new DateTime(datePicker2.DateTime.Year + _addYears, datePicker2.DateTime.Month, datePicker2.DateTime.Day);
            }

            if (isOkClick)
                this.btnOK.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
        }

        /// <summary>
        /// Prev/next day steps from the current start, collapses the range to that single day and
        /// leaves the dialog open.
        /// </summary>
        private void btnDayPrev_Click(object sender, RoutedEventArgs e)
        {
            SetTermDay(datePicker1.DateTime, -1, false);
        }

        private void btnDayNext_Click(object sender, RoutedEventArgs e)
        {
            SetTermDay(datePicker1.DateTime, +1, false);
        }

        /// <summary>
        /// Prev/next week depends on the start only and gives the week before or after the one
        /// holding the start date.
        /// </summary>
        private void btnWeekPrev_Click(object sender, RoutedEventArgs e)
        {
            SetTermWeek(datePicker1.DateTime, -1, false);
        }

        private void btnWeekNext_Click(object sender, RoutedEventArgs e)
        {
            SetTermWeek(datePicker1.DateTime, 1, false);
        }

        /// <summary>
        /// Prev/next month gives the whole month before or after the start's month, and the end is
        /// recomputed from it.
        /// </summary>
        private void btnMonthPrev_Click(object sender, RoutedEventArgs e)
        {
            SetTermMonth(datePicker1.DateTime, -1, false);
        }

        private void btnMonthNext_Click(object sender, RoutedEventArgs e)
        {
            SetTermMonth(datePicker1.DateTime, 1, false);
        }

        /// <summary>
        /// Year steps keep each end's own month and day instead of snapping to whole calendar
        /// years.
        /// </summary>
        private void btnYearPrev_Click(object sender, RoutedEventArgs e)
        {
            SetTermYear_Move(-1, false);
        }

        private void btnYearNext_Click(object sender, RoutedEventArgs e)
        {
            SetTermYear_Move(1, false);
        }

        /// <summary>
        /// Gives the quarter before the one holding the start. February gives ceil(2 / 3) - 1 = 0,
        /// which wraps to quarter 4 of the previous year.
        /// </summary>
        private void btnQuartPrev_Click(object sender, RoutedEventArgs e)
        {
            int nYear = datePicker1.DateTime.Year;
            int nQuart = (int)Math.Ceiling((double)datePicker1.DateTime.Month / 3) - 1;
            if (nQuart < 1)
            {
                nYear--;
                nQuart = 4;
            }
            SetTermQuart(nYear, nQuart, false);
        }

        /// <summary>
        /// Gives the quarter after the start's. November gives 4 + 1 = 5, which wraps to quarter 1
        /// of the next year.
        /// </summary>
        private void btnQuartNext_Click(object sender, RoutedEventArgs e)
        {
            int nYear = datePicker1.DateTime.Year;
            int nQuart = (int)Math.Ceiling((double)datePicker1.DateTime.Month / 3) + 1;
            if (nQuart > 4)
            {
                nYear++;
                nQuart = 1;
            }
            SetTermQuart(nYear, nQuart, false);
        }

        /// <summary>
        /// A start in January to June steps back to the previous year's second half; any later
        /// start steps to this year's first half.
        /// </summary>
        private void btnHalfPrev_Click(object sender, RoutedEventArgs e)
        {
            if (datePicker1.DateTime.Month < 7)
                SetTermHalf(datePicker1.DateTime.Year - 1, 2, false);
            else
                SetTermHalf(datePicker1.DateTime.Year, 1, false);
        }

        /// <summary>
        /// A start in January to June steps to this year's second half; any later start steps to
        /// next year's first half.
        /// </summary>
        private void btnHalfNext_Click(object sender, RoutedEventArgs e)
        {

            if (datePicker1.DateTime.Month < 7)
                SetTermHalf(datePicker1.DateTime.Year, 2, false);
            else
                SetTermHalf(datePicker1.DateTime.Year + 1, 1, false);
        }

        /// <summary>
        /// Enter in the start editor is marked handled and moves keyboard focus to the next element
        /// in tab order.
        /// </summary>
        private void datePicker1_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            int nMove = 0;

            if (e.Key == System.Windows.Input.Key.Return)
                nMove = 1;
            if (nMove != 0)
            {
                UIElement keyUpElement = e.OriginalSource as UIElement;
                e.Handled = true;

                if (nMove == 1)
                    keyUpElement.MoveFocus(new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.Next));
                else
                    keyUpElement.MoveFocus(new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.Previous));
            }
        }

        /// <summary>
        /// The spin is marked handled before any key check. With Up held, focus moves to the
        /// previous element, and with Down held, to the next; any other spin returns with nothing
        /// more done.
        /// </summary>
        private void datePicker1_Spin(object sender, DevExpress.Xpf.Editors.SpinEventArgs e)
        {
            e.Handled = true;

            int nMove = 0;

            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.Up)) nMove = -1;
            else if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.Down)) nMove = 1;
            else return;

            if (nMove != 0)
            {
                UIElement keyUpElement = e.OriginalSource as UIElement;
                if (nMove == 1)
                    keyUpElement.MoveFocus(new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.Next));
                else
                    keyUpElement.MoveFocus(new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.Previous));
            }
        }

        /// <summary>
        /// Adds a day to the start; if that passes the end, the end is moved onto the start and the
        /// start editor regains focus with its text selected.
        /// </summary>
        private void btnUp1_Click(object sender, RoutedEventArgs e)
        {
            datePicker1.DateTime = datePicker1.DateTime.AddDays(1);
            if (!string.IsNullOrEmpty(datePicker1.Text) && !string.IsNullOrEmpty(datePicker2.Text)
                && Convert.ToDateTime(datePicker1.Text) > Convert.ToDateTime(datePicker2.Text))
            {
                datePicker2.DateTime = datePicker1.DateTime;
                datePicker2.Text = DateTime.Parse(datePicker1.Text).ToString("yyyy-MM-dd");

                datePicker1.SelectAll();
                datePicker1.Focus();
            }

        }

        /// <summary>
        /// Moving the start earlier cannot reverse the range, and neither can moving the end later,
        /// so these two steps need no check.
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
        /// Lowers the end by a day only while the start plus one day is still on or before the end,
        /// so the end stops at the start. With start 05-10 and end 05-11, the end becomes 05-10; a
        /// second press leaves it there because 05-11 is later than 05-10.
        /// </summary>
        private void btnDn2_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(datePicker1.Text) && Convert.ToDateTime(datePicker1.Text).AddDays(1) <= datePicker2.DateTime)
                datePicker2.DateTime = datePicker2.DateTime.AddDays(-1);

        }
    }
}
