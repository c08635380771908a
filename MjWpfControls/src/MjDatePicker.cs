/*
 * Extends the WPF DatePicker so its text box types in overtype mode and an eight-digit yyyyMMdd
 * entry is accepted on Enter. Enter, Up and Down move focus to neighbouring controls. On leaving,
 * an empty value is replaced with today unless AllowNullValue is set. ClearDate, ToDay and
 * GetSelectedDateDbNull give callers one way to empty, reset or read the date for a database.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;

namespace MjWpfControls
{
	/// <summary>
	/// RalneTia WPF DatePicker
	/// </summary>
	[Description("RalneTia WPF DatePicker")]
	public class MjDatePicker : DatePicker
	{
		//--------------------------------------------------------------------------------
		#region 멤버 변수 모음
		//--------------------------------------------------------------------------------
		private bool m_allowNullValue = false;
		private bool m_enterMoveNextControl = true;
		#endregion

		//--------------------------------------------------------------------------------
		#region 생성자
		//--------------------------------------------------------------------------------
		public MjDatePicker()
		{
			this.Loaded += new RoutedEventHandler(MjDatePicker_Loaded);
		}

		/// <summary>
		/// Overtype is switched on after Loaded because the template part holding the inner text
		/// box is only found once the template has been applied.
		/// </summary>
		private void MjDatePicker_Loaded(object sender, RoutedEventArgs e)
		{
			MakeOverType.Make(this);
		}
		#endregion

		//--------------------------------------------------------------------------------
		#region 멤버 속성 모음
		//--------------------------------------------------------------------------------
		[Description("엔터키와 상하방향키를 눌렀을때 Tab처리 여부")]
		[Category("Ralrarex")]
		[DefaultValue(true)]
		public bool EnterMoveNextControl
		{
			get { return m_enterMoveNextControl; }
			set { m_enterMoveNextControl = value; }
		}
		//--------------------------------------------------------------------------------
		[Description("Null값을 허용할 것인지 여부")]
		[Category("Ralrarex")]
		[DefaultValue(false)]
		public bool AllowNullValue
		{
			get { return m_allowNullValue; }
			set { m_allowNullValue = value; }
		}
		#endregion

		//--------------------------------------------------------------------------------
		#region 기타 부가적인 메서드 모음
		//--------------------------------------------------------------------------------
		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			// 8자리 혹은 10자리(dot 2개를 포함하는 경우) 문자열이 올 경우에 SelectedDate 프로퍼티에 자동으로 입력시킨다.
			if (e.Key == Key.Return && Text.Length == 8)
			{
				// Enter on an eight-character text tries yyyyMMdd with the invariant culture.
				// Eight digits forming a real date set SelectedDate; a failed parse, such as one
				// with month 13, leaves it unchanged.
				DateTime selectedDate;
				// 8자리에 대한 parsing을 시도
				if (DateTime.TryParseExact(Text, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out selectedDate) == true)
					SelectedDate = selectedDate;
			}
			else if (e.Key == Key.Return && Text.Length == 10)
			{
				string compText = Text.Substring(0, 8);

				DateTime selectedDate;
				// For ten characters only the first eight are parsed, and only if none of them is
				// a dash, dot, slash or space. Eight digits followed by two more characters pass;
				// the yyyy-MM-dd form has a dash among its first eight and is not handled here.
				if ((compText.IndexOfAny(new char[] { '-', '.', '/', ' ' }) == -1)
					&& DateTime.TryParseExact(compText, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out selectedDate) == true)
					SelectedDate = selectedDate;
			}

			// 엔터또는 업다운키를 누르면 컨트롤을 이동시킨다.
			if (m_enterMoveNextControl == true)
			{
				int enterOrUpDown = 0;
				// Enter and Down mean next and Up means previous. Because the date parsing above
				// runs first, one Enter both commits the typed date and leaves the control.
				switch (e.Key)
				{
					case Key.Return :
					case Key.Down :
						enterOrUpDown = 1;
						break;
					case Key.Up :
						enterOrUpDown = -1;
						break;
					default :
						break;
				}

				if (enterOrUpDown != 0)
				{
					UIElement ui = e.OriginalSource as UIElement;
					// Handling the key and returning skips the base DatePicker, so Up and Down
					// never reach its key handling while the toggle is on.
					e.Handled = true;
					if (enterOrUpDown == 1) ui.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
					else ui.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
					return;
				}
			}

			base.OnPreviewKeyDown(e);
		}

		protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
		{
			// m_allowNullValue가 false일 경우 값을 빈 값으로 두고 컨트롤에서 빠져나간다면 현재 날짜로 입력시키도록 한다.
			if (m_allowNullValue == false && this.Text == string.Empty)
			{
				// With nulls disallowed, leaving an empty picker sets today. If the text box still
				// reads empty afterwards, the text is written directly in yyyy-MM-dd form.
				this.SelectedDate = DateTime.Today;
				if (this.Text == string.Empty) this.Text = this.SelectedDate.Value.ToString("yyyy-MM-dd");
			}

			base.OnLostKeyboardFocus(e);
		}

		public void ClearDate()
		{
			if (this.SelectedDate == null) return;
			this.SelectedDate = null;
		}

		public void ToDay()
		{
			if (this.SelectedDate != null && this.SelectedDate == DateTime.Today) return;
			this.SelectedDate = DateTime.Today;
		}

		/// <summary>
		/// SelectedDate속성이 null일때는 DBNull.Value를 반환, 그외에는 SelectedDate속성을 그대로 반환
		/// </summary>
		/// <returns>DBNull.Value or DateTime</returns>
		public object GetSelectedDateDbNull()
		{
			if (this.SelectedDate == null) return System.DBNull.Value;
			// A non-null DateTime? is boxed as a plain DateTime, so callers receive either
			// DBNull.Value or a DateTime.
			return this.SelectedDate;
		}
		#endregion
	}
}
