/*
 * Presents a period as two DevExpress date editors, a start and an end. The presets, the range
 * dialog and most day buttons keep the start at 00:00:00 and the end at 23:59:59. The start's
 * lost-focus and up-button handlers pull the end forward whenever the start passes it. Enter and
 * held arrow keys on the start editor move focus, and the string properties read both ends in
 * fixed date, time and full formats.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Xpf.Editors;
using System.ComponentModel;

namespace MjWpfControls
{
	/// <summary>
	/// RalneTia WPF MjDateTimeTerm
	/// </summary>
	[Description("RalneTia WPF MjDateTimeTerm")]
	public partial class MjDateTimeTerm : UserControl
	{
		//--------------------------------------------------------------------------------
		#region 멤버 속성 모음
		//--------------------------------------------------------------------------------
		[Description("기간의 시작일자를 yyyy-MM-dd형식으로 구합니다.")]
		[Category("Ralrarex")]
		public string Text1
		{
			get { return datePicker1.DateTime.ToString("yyyy-MM-dd"); }
		}
		//--------------------------------------------------------------------------------
		[Description("기간의 종료일자를 yyyy-MM-dd형식으로 구합니다.")]
		[Category("Ralrarex")]
		public string Text2
		{
			get { return datePicker2.DateTime.ToString("yyyy-MM-dd"); }
		}
		//--------------------------------------------------------------------------------
		[Description("기간의 시작시간을 HH:mm:ss형식으로 구합니다.")]
		[Category("Ralrarex")]
		public string TextTime1
		{
			get { return datePicker1.DateTime.ToString("HH:mm:ss"); }
		}
		//--------------------------------------------------------------------------------
		[Description("기간의 종료시간을 HH:mm:ss형식으로 구합니다.")]
		[Category("Ralrarex")]
		public string TextTime2
		{
			get { return datePicker2.DateTime.ToString("HH:mm:ss"); }
		}
		//--------------------------------------------------------------------------------
		[Description("기간의 시작날짜(전체)를 yyyy-MM-dd HH:mm:ss형식으로 구합니다.")]
		[Category("Ralrarex")]
		public string TextFull1
		{
			get { return datePicker1.DateTime.ToString("yyyy-MM-dd HH:mm:ss"); }
		}
		//--------------------------------------------------------------------------------
		[Description("기간의 종료날짜(전체)를 yyyy-MM-dd HH:mm:ss형식으로 구합니다.")]
		[Category("Ralrarex")]
		public string TextFull2
		{
			get { return datePicker2.DateTime.ToString("yyyy-MM-dd HH:mm:ss"); }
		}
		//--------------------------------------------------------------------------------
		[Description("기간의 시작일자를 구하거나 설정합니다.")]
		[Category("Ralrarex")]
		public DateTime SelectedDate1
		{
			// These setters assign the value as given, without the 00:00:00 or 23:59:59
			// normalization that the presets apply.
			get { return datePicker1.DateTime; }
			set { datePicker1.DateTime = value; }
		}
		//--------------------------------------------------------------------------------
		[Description("기간의 종료일자를 구하거나 설정합니다.")]
		[Category("Ralrarex")]
		public DateTime SelectedDate2
		{
			get { return datePicker2.DateTime; }
			set { datePicker2.DateTime = value; }
		}
		//--------------------------------------------------------------------------------
		#endregion

		//--------------------------------------------------------------------------------
		#region 기타 부가적인 메서드 모음
		//--------------------------------------------------------------------------------
		/// <summary>
		/// 날짜선택 컨트롤에 포커스를 부여한다
		/// </summary>
		public new void Focus()
		{
			// The new Focus hides UserControl.Focus only for calls made on an MjDateTimeTerm
			// reference, and it sends focus to the start editor.
			datePicker1.Focus();
		}
		#endregion

		//--------------------------------------------------------------------------------
		#region 생성자 & 이벤트핸들러
		//--------------------------------------------------------------------------------
		public MjDateTimeTerm()
		{
			InitializeComponent();
			// Both editors are filled after InitializeComponent, which creates them. Today becomes
			// a range from 00:00:00 to 23:59:59.
			datePicker1.EditValue = ConvertFirstDate(DateTime.Now);
			datePicker2.EditValue = ConvertFinishDate(DateTime.Now);
			datePicker1.DisplayFormatString = "yyyy-MM-dd HH:mm:ss";
			datePicker2.DisplayFormatString = "yyyy-MM-dd HH:mm:ss";
		}
		//--------------------------------------------------------------------------------
		private void btnSetting_Click(object sender, RoutedEventArgs e)
		{
			MjDateTermDialog td = new MjDateTermDialog(datePicker1.DateTime, datePicker2.DateTime);
			// PointToScreen gives the control's top-left corner in device pixels, and the dialog
			// opens at that spot.
			Point pt = this.PointToScreen(new Point(0, 0));

			PresentationSource source = PresentationSource.FromVisual(this);

			double dpiFactorX, dpiFactorY;

			if (source != null)
			{
				// M11 and M22 are the horizontal and vertical device scale, so these factors are
				// the effective DPI. Without a presentation source, plain 96 is assumed.
				dpiFactorX = (96.0 * source.CompositionTarget.TransformToDevice.M11);
				dpiFactorY = (96.0 * source.CompositionTarget.TransformToDevice.M22);
			}
			else
			{
				dpiFactorX = 96.0;
				dpiFactorY = 96.0;
			}

			// Dividing by the DPI turns device pixels into the WPF units that Left and Top expect:
			// at 144 DPI a screen X of 300 gives 300 × 96 / 144 = 200.
			td.Left = pt.X * 96.0 / dpiFactorX;
			td.Top = pt.Y * 96.0 / dpiFactorY;
			td.Owner = Window.GetWindow(this);

			// The new dates are applied only on a true dialog result, set to the start and the end
			// of their days. A cancelled or closed dialog changes nothing.
			if (td.ShowDialog().GetValueOrDefault())
			{
				datePicker1.DateTime = ConvertFirstDate(td.Date1);
				datePicker2.DateTime = ConvertFinishDate(td.Date2);
			}
		}
		//--------------------------------------------------------------------------------
		#endregion

		//--------------------------------------------------------------------------------
		#region 이벤트 핸들러 모음
		//--------------------------------------------------------------------------------
		private void datePicker1_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
		}
		//--------------------------------------------------------------------------------
		private void datePicker2_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
		}
		//--------------------------------------------------------------------------------
		private void CompareDate()
		{
			// The ends are compared by converting their texts with the current culture. When the
			// start is later, the end text is set to the start's full value.
			if (string.IsNullOrEmpty(datePicker1.Text) || string.IsNullOrEmpty(datePicker2.Text)) return;

			if (Convert.ToDateTime(datePicker1.Text) > Convert.ToDateTime(datePicker2.Text))
				datePicker2.Text = DateTime.Parse(datePicker1.Text).ToString("yyyy-MM-dd HH:mm:ss");
		}
		//--------------------------------------------------------------------------------
		/// <summary>
		/// 기간을 현재일자로 설정함
		/// </summary>
		public void ToDay()
		{
			datePicker1.DateTime = ConvertFirstDate(System.DateTime.Now);
			datePicker2.DateTime = ConvertFinishDate(System.DateTime.Now);
		}
		//--------------------------------------------------------------------------------
		/// <summary>
		/// 기간을 당월1일~오늘로 설정함
		/// </summary>
		public void ThisMonthToday()
		{
			// Formatting today as yyyy-MM-01 and parsing it back yields the first of the month.
			datePicker1.DateTime = ConvertFirstDate(DateTime.Parse(DateTime.Today.ToString("yyyy-MM-01")));
			datePicker2.DateTime = ConvertFinishDate(DateTime.Today);
		}
		//--------------------------------------------------------------------------------
		/// <summary>
		/// 기간을 당월1일~마지막일까지로 설정함
		/// </summary>
		public void ThisMonth()
		{
			datePicker1.DateTime = ConvertFirstDate(DateTime.Parse(DateTime.Today.ToString("yyyy-MM-01")));
			// The last day comes from stepping a month ahead and subtracting that date's day
			// number. On the 10th, the step lands on the 10th of next month, and going back 10
			// days reaches this month's last day.
			datePicker2.DateTime = ConvertFinishDate(DateTime.Today.AddMonths(1).AddDays(-DateTime.Today.AddMonths(1).Day));
		}
		//--------------------------------------------------------------------------------
		/// <summary>
		/// 기간을 올해1월1일~오늘로 설정함
		/// </summary>
		public void ThisYearToday()
		{
			datePicker1.DateTime = ConvertFirstDate(DateTime.Parse(DateTime.Today.ToString("yyyy-01-01")));
			datePicker2.DateTime = ConvertFinishDate(DateTime.Today);
		}
		//--------------------------------------------------------------------------------
		/// <summary>
		/// 기간을 올해1월1일~올해12월31일까지로 설정함
		/// </summary>
		public void ThisYear()
		{
			datePicker1.DateTime = ConvertFirstDate(DateTime.Parse(DateTime.Today.ToString("yyyy-01-01")));
			datePicker2.DateTime = ConvertFinishDate(DateTime.Parse(DateTime.Today.ToString("yyyy-12-31")));
		}
		//--------------------------------------------------------------------------------
		public bool IsMoreThenOneYear()
		{
			// TimeSpan.Days counts whole days. An end 366 calendar days after the start still
			// gives 366 and returns false, while 367 days gives true.
			if ((this.SelectedDate2 - this.SelectedDate1).Days > 366) return true;
			return false;
		}
		//--------------------------------------------------------------------------------
		public int Days()
		{
			// With the ends at 00:00:00 and 23:59:59, the partial day is dropped, so a range
			// covering N calendar days returns N - 1, and a single day gives 0.
			return (this.SelectedDate2 - this.SelectedDate1).Days;
		}
		//--------------------------------------------------------------------------------
		private void datePicker1_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			int enterOrUpDown = 0;
			// Enter on the start editor is handled and moves focus forward; other keys pass
			// through untouched.
			if (e.Key == Key.Return) enterOrUpDown = 1;

			if (enterOrUpDown != 0)
			{
				UIElement ui = e.OriginalSource as UIElement;
				e.Handled = true;
				if (enterOrUpDown == 1) ui.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
				else ui.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
				return;
			}
		}
		//--------------------------------------------------------------------------------
		private void datePicker1_Spin(object sender, SpinEventArgs e)
		{
			// Every spin on the start editor is marked handled, so the arrow keys move focus
			// instead of stepping the date. The key held at the time of the spin decides the
			// direction: Up goes back and Down goes forward.
			e.Handled = true;

			int enterOrUpDown = 0;

			if (Keyboard.IsKeyDown(Key.Up)) enterOrUpDown = -1;
			else if (Keyboard.IsKeyDown(Key.Down)) enterOrUpDown = 1;

			if (enterOrUpDown != 0)
			{
				UIElement ui = e.OriginalSource as UIElement;
				if (enterOrUpDown == 1) ui.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
				else ui.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));

				return;
			}
		}
		//--------------------------------------------------------------------------------
		private void btnUp1_Click(object sender, RoutedEventArgs e)
		{
			// The start moves one day later and back to midnight. If it then lies after the end,
			// judged from the two editors' texts, the end is corrected.
			datePicker1.DateTime = ConvertFirstDate(datePicker1.DateTime.AddDays(1));

			if (string.IsNullOrEmpty(datePicker1.Text) || string.IsNullOrEmpty(datePicker2.Text)) return;
			if (Convert.ToDateTime(datePicker1.Text) > Convert.ToDateTime(datePicker2.Text)) 
			{
				// The start's full text is split at character 11 and joined again, giving the
				// whole yyyy-MM-dd HH:mm:ss text. The end therefore takes the start's value at
				// 00:00:00, not 23:59:59.
				datePicker2.Text = DateTime.Parse(datePicker1.Text).ToString("yyyy-MM-dd HH:mm:ss").Substring(0,11) + DateTime.Parse(datePicker1.Text).ToString("yyyy-MM-dd HH:mm:ss").Substring(11);

				datePicker1.SelectAll();
				datePicker1.Focus();
			}
		}
		//--------------------------------------------------------------------------------
		private void btnDn1_Click(object sender, RoutedEventArgs e)
		{
			// Moving the start earlier cannot put it after an end it did not already pass, so no
			// comparison follows.
			datePicker1.DateTime = ConvertFirstDate(datePicker1.DateTime.AddDays(-1));
		}
		//--------------------------------------------------------------------------------
		private void btnUp2_Click(object sender, RoutedEventArgs e)
		{
			datePicker2.DateTime = ConvertFinishDate(datePicker2.DateTime.AddDays(1));
		}
		//--------------------------------------------------------------------------------
		private void btnDn2_Click(object sender, RoutedEventArgs e)
		{
			if (string.IsNullOrEmpty(datePicker1.Text)) return;
			// The end steps back, keeping its 23:59:59 time, only while the start plus one day is
			// not later than the end. With the start at day 5 00:00:00 and the end at day 6
			// 23:59:59, the end moves to day 5 23:59:59. A further press is refused because day 6
			// 00:00:00 is later than that.
			if (Convert.ToDateTime(datePicker1.Text).AddDays(1) <= datePicker2.DateTime)
			datePicker2.DateTime = datePicker2.DateTime.AddDays(-1);
		}
		//--------------------------------------------------------------------------------
		#endregion

		//--------------------------------------------------------------------------------
		#region 내부 메서드 타임값 출력 format 변경
		//--------------------------------------------------------------------------------

		private DateTime ConvertFirstDate(DateTime time)
		{
			// The date is formatted as yyyy-MM-dd, given a fixed clock time and parsed back with
			// the current culture, so any moment of a day becomes that day at 00:00:00.
			return Convert.ToDateTime(string.Format("{0} 00:00:00", time.ToString("yyyy-MM-dd")));
		}

		//--------------------------------------------------------------------------------

		private DateTime ConvertFinishDate(DateTime time)
		{
			// This is the same round trip with 23:59:59, the last whole second of the day, so any
			// fraction of a second is dropped.
			return Convert.ToDateTime(string.Format("{0} 23:59:59", time.ToString("yyyy-MM-dd")));
		}

		//--------------------------------------------------------------------------------

		private void datePicker1_LostFocus(object sender, RoutedEventArgs e)
		{	
			if (string.IsNullOrEmpty(datePicker1.Text) || string.IsNullOrEmpty(datePicker2.Text)) return;
			if (Convert.ToDateTime(datePicker1.Text) > Convert.ToDateTime(datePicker2.Text))
			{
				// When the start being left is later than the end, the end takes the start's
				// DateTime and then the start's reformatted text, so both ends hold the same
				// moment.
				datePicker2.DateTime = datePicker1.DateTime;
				datePicker2.Text = DateTime.Parse(datePicker1.Text).ToString("yyyy-MM-dd HH:mm:ss");
			}
		}

		#endregion

	}
}
