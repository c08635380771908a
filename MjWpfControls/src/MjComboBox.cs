/*
 * When EnterMoveNextControl is on, Enter pressed in the combo box or in its editable text box
 * moves focus to the next focusable control. Every other key goes to the normal ComboBox handling.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MjWpfControls
{
	/// <summary>
	/// RalneTia WPF ComboBox
	/// </summary>
	[Description("RalneTia WPF ComboBox")]
	public class MjComboBox : ComboBox
	{
		//--------------------------------------------------------------------------------
		#region 멤버 변수 모음
		//--------------------------------------------------------------------------------
		private bool m_enterMoveNextControl = true;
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
		#region 기타 부가적인 메서드 모음
		//--------------------------------------------------------------------------------
		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			// 엔터또는 업다운키를 누르면 컨트롤을 이동시킨다.
			if (m_enterMoveNextControl == true)
			{
				// The check uses the element that first received the key, so Enter typed into the
				// editable text box counts as well as Enter on the box itself.
				if (e.OriginalSource is ComboBox || e.OriginalSource is TextBox)
				{
					int enterOrUpDown = 0;

					if (e.Key == Key.Return) enterOrUpDown = 1;

					if (enterOrUpDown != 0)
					{
						FrameworkElement ui = e.OriginalSource as FrameworkElement;
						if (ui == null) return;

						// Marking the key handled and returning before the base call keeps the
						// base ComboBox handling from ever seeing this Enter.
						e.Handled = true;

						ui.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
						return;
					}
				}
			}
			base.OnPreviewKeyDown(e);
		}
		#endregion
	}
}
