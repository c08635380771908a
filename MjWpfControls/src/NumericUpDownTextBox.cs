using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

namespace MjWpfControls
{
    /// <summary>
    /// 숫자만 입력받는 텍스트박스. 위/아래 방향키로 값을 1씩 올리고 내린다(0 아래로는 내려가지 않는다).
    /// Text는 입력된 자릿수를 그대로 지킨다: "09"에서 위 방향키는 "10", "00"은 "00"으로 남는다.
    /// </summary>
    public class NumericUpDownTextBox : TextBox
    {
        public NumericUpDownTextBox()
        {
            InputMethod.SetIsInputMethodEnabled(this, false);
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            if (!e.Text.All(char.IsDigit))
                e.Handled = true;
            base.OnPreviewTextInput(e);
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if ((e.Key == Key.Up || e.Key == Key.Down) && e.KeyboardDevice.Modifiers == ModifierKeys.None)
            {
                int value;
                int.TryParse(Text, out value);
                value += e.Key == Key.Up ? 1 : -1;
                if (value < 0)
                    value = 0;
                Text = value.ToString().PadLeft(Text.Length, '0');
                SelectAll();
                e.Handled = true;
                return;
            }
            base.OnPreviewKeyDown(e);
        }
    }
}
