/*
 * Extends the DevExpress date editor so it starts on today's date and refuses null input from the
 * user. Enter, and the Up and Down keys through Spin, move focus between controls instead of
 * editing the value. SelectedDate and the hiding Text property mirror EditValue for code written
 * against DatePicker. DateText gives the yyyy-MM-dd text, and GetSelectedDateDbNull maps an empty
 * editor to DBNull.Value.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Editors;

namespace MjWpfControls
{
	/// <summary>
	/// RalneTia WPF DevExpress DateEdit
	/// </summary>
	[Description("RalneTia WPF DevExpress DateEdit")]
	public class MjDateEdit : DateEdit
	{
		//--------------------------------------------------------------------------------
		#region 멤버 변수 모음
		//--------------------------------------------------------------------------------
		private bool m_enterMoveNextControl = true;
		#endregion

		//--------------------------------------------------------------------------------
		#region 생성자
		//--------------------------------------------------------------------------------
		public MjDateEdit()
		{
			// Spin is hooked here so that spins raised while Up or Down is held become focus moves
			// in MjDateEdit_Spin.
			this.Spin += new SpinEventHandler(MjDateEdit_Spin);
			this.MaskType = DevExpress.Xpf.Editors.MaskType.DateTimeAdvancingCaret;
			// With null input refused and the value set to today, a fresh editor never shows an
			// empty date, though code can still empty it through ClearDate.
			this.AllowNullInput = false;
			this.EditValue = DateTime.Today;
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
		#endregion

		//--------------------------------------------------------------------------------
		#region 피연산 속성
		//--------------------------------------------------------------------------------
		[Obsolete("DatePicker와의 호환성을 위해 임시로 추가된 속성이므로, this.DateTime 또는 this.EditValue(null값 필요시) 속성으로 대체해야 합니다.")]
		[Description("EditValue속성과 동일")]
		[Category("Ralrarex")]
		public DateTime? SelectedDate
		{
			get { return (DateTime?)this.EditValue; }
			set { this.EditValue = value; }
		}
		//--------------------------------------------------------------------------------
		[Obsolete("DatePicker와의 호환성을 위해 임시로 추가된 속성이므로, this.DateText 속성으로 대체해야 합니다.")]
		[Description("기존 Text속성은 02/25/2016 00:00:00와 같은 형식을 반환하기 때문에 재정의 함")]
		[Category("Ralrarex")]
		public new string Text
		{
			// The new modifier hides the base Text only where the variable is typed as MjDateEdit;
			// through a base-class reference the original Text is read.
			get { return (this.EditValue == null) ? string.Empty : this.DateTime.ToString("yyyy-MM-dd"); }
		}
		//--------------------------------------------------------------------------------
		[Description("yyyy-MM-dd형식의 Text를 반환")]
		[Category("Ralrarex")]
		public string DateText
		{
			get { return (this.EditValue == null) ? string.Empty : this.DateTime.ToString("yyyy-MM-dd"); }
		}
		//--------------------------------------------------------------------------------
		#endregion

		//--------------------------------------------------------------------------------
		#region 기타 부가적인 메서드 모음
		//--------------------------------------------------------------------------------
		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			// 엔터또는 업다운키를 누르면 컨트롤을 이동시킨다.
			if (m_enterMoveNextControl == true)
			{
				int enterOrUpDown = 0;

				if (e.Key == Key.Return) enterOrUpDown = 1;

				if (enterOrUpDown != 0)
				{
					// Enter is handled and focus moves forward from the element that received the
					// key, so the base editor never processes this Enter.
					UIElement ui = e.OriginalSource as UIElement;
					e.Handled = true;
					if (enterOrUpDown == 1) ui.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
					else					ui.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
					return;
				}
			}
			base.OnPreviewKeyDown(e);
		}

		private void MjDateEdit_Spin(object sender, SpinEventArgs e)
		{
			// Every spin is marked handled first, so the editor's own step does not run even when
			// the toggle is off or no arrow key is held.
			e.Handled = true;

			// 엔터또는 업다운키를 누르면 컨트롤을 이동시킨다.
			if (m_enterMoveNextControl == true)
			{
				int enterOrUpDown = 0;

				// The key state is read at the moment of the spin: Up moves focus back and Down
				// moves it forward. A spin with neither key held moves nothing.
				if (Keyboard.IsKeyDown(Key.Up)) enterOrUpDown = -1;
				else if (Keyboard.IsKeyDown(Key.Down)) enterOrUpDown = 1;

				if (enterOrUpDown != 0)
				{
					UIElement ui = e.OriginalSource as UIElement;
					if (enterOrUpDown == 1) ui.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
					else					ui.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));

					return;
				}
			}
		}

		public void ClearDate()
		{
			// Returning early when already empty avoids assigning the same null again.
			if (this.EditValue == null) return;
			this.EditValue = null;
		}

		public void ToDay()
		{
			// DateTime is compared with today at midnight, so a value of today that carries a time
			// of day is replaced by plain today.
			if (this.EditValue != null && this.DateTime == DateTime.Today) return;
			this.EditValue = DateTime.Today;
		}

		/// <summary>
		/// SelectedDate속성이 null일때는 DBNull.Value를 반환, 그외에는 SelectedDate속성을 그대로 반환
		/// </summary>
		/// <returns>DBNull.Value or DateTime</returns>
		public object GetSelectedDateDbNull()
		{
			// Null becomes DBNull.Value, as a database parameter expects; any other value is
			// returned as the editor's DateTime, boxed.
			if (this.EditValue == null) return System.DBNull.Value;
			return this.DateTime;
		}
		#endregion
	}
}
