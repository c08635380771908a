using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace TorreVex.Modules
{
    /// <summary>
    /// 컨트롤 공통 처리
    /// </summary>
    public static class ControlsUtil
    {
        /// <summary>
        /// 버튼 클릭과 같이 Click 이벤트를 발생시킨다. 사용할 수 없는 버튼은 누르지 않는다.
        /// </summary>
        public static void PerformClick(this ButtonBase _button)
        {
            if (_button == null || !_button.IsEnabled) return;

            _button.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
        }

        /// <summary>
        /// 상하방향키(와 _isEnterMove일 때 엔터)를 눌렀을 때 Tab처럼 다음/이전 컨트롤로 이동한다.
        /// </summary>
        public static void MyMoveFocus(object sender, KeyEventArgs e, bool _isEnterMove)
        {
            FocusNavigationDirection direction;
            if (e.Key == Key.Down || (_isEnterMove && e.Key == Key.Return))
                direction = FocusNavigationDirection.Next;
            else if (e.Key == Key.Up)
                direction = FocusNavigationDirection.Previous;
            else
                return;

            UIElement elem = (e.OriginalSource as UIElement) ?? (sender as UIElement);
            if (elem == null) return;

            e.Handled = true;
            elem.MoveFocus(new TraversalRequest(direction));
        }

        /// <summary>
        /// 포커스가 없는 입력 컨트롤을 마우스로 누르면 포커스만 주어, GotKeyboardFocus에서 한 전체선택이 유지되게 한다.
        /// </summary>
        public static void PreviewMouseLeftButtonDownCommon(object sender, MouseButtonEventArgs e)
        {
            UIElement ctl = sender as UIElement;
            if (ctl == null || ctl.IsKeyboardFocusWithin) return;

            e.Handled = true;
            ctl.Focus();
        }

        /// <summary>
        /// 창을 주 모니터의 작업영역 가운데에 놓는다.
        /// </summary>
        public static void CenterWindowOnPrimaryScreen(Window _window)
        {
            Rect area = SystemParameters.WorkArea;
            double width = double.IsNaN(_window.ActualWidth) || _window.ActualWidth == 0 ? _window.Width : _window.ActualWidth;
            double height = double.IsNaN(_window.ActualHeight) || _window.ActualHeight == 0 ? _window.Height : _window.ActualHeight;

            _window.Left = area.Left + (area.Width - width) / 2;
            _window.Top = area.Top + (area.Height - height) / 2;
        }

        /// <summary>
        /// 창 안에서 자료 필드명(Tag 또는 이름)에 해당하는 컨트롤을 찾는다. 없으면 null
        /// </summary>
        public static Control GetControlByFieldName(string _fieldName, Window _window)
        {
            if (string.IsNullOrEmpty(_fieldName) || _window == null) return null;

            return FindControl(_window, _fieldName);
        }

        private static Control FindControl(DependencyObject _parent, string _fieldName)
        {
            foreach (object child in LogicalTreeHelper.GetChildren(_parent))
            {
                DependencyObject dep = child as DependencyObject;
                if (dep == null) continue;

                Control ctl = dep as Control;
                if (ctl != null && (_fieldName.Equals(ctl.Tag as string) || _fieldName.Equals(ctl.Name)))
                    return ctl;

                Control found = FindControl(dep, _fieldName);
                if (found != null) return found;
            }

            return null;
        }
    }
}
