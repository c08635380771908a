/*
 * Provides a right-aligned numeric TextBox that keeps its text formatted as a fixed-decimal
 * number, optionally with thousands separators. OnPreviewKeyDown and OnPreviewTextInput filter
 * keystrokes and steer the caret around commas, the decimal point and the minus sign. Every text
 * change then flows through OnTextChanged into DoTextChanged, which reformats the text and
 * repositions the caret. m_isSkip_ChangeEvent is raised around each programmatic Text assignment
 * so the reformat does not run on its own output. m_isUserInput, set by input handlers and cleared
 * on focus loss, decides what IsModified reports.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Globalization;

namespace MjWpfControls
{
    /// <summary>
    /// RalneTia WPF NumericTextBox
    /// </summary>
    [Description("RalneTia WPF NumericTextBox")]
    public class MjNumericBox : TextBox
    {
        #region Variable
        /// <summary>
        /// Raised around programmatic Text assignments so the TextChanged they raise makes
        /// DoTextChanged return early; it must be lowered right after, or later edits would stay
        /// unformatted.
        /// </summary>
        private bool m_isSkip_ChangeEvent = false;
        /// <summary>
        /// Set by deleting keys, by any text input and by accepted pastes, and cleared in
        /// OnLostFocus; OnTextChanged copies it into m_isModified on every change.
        /// </summary>
        private bool m_isUserInput = false;
        private bool m_isModified = false;
        /// <summary>
        /// Kept in 0..99 by DecimalPlaces; it picks the F format in DoTextChanged, whether
        /// IsTextAllowed admits a point, and MaxLength.
        /// </summary>
        private int m_decimalPlaces = 0;
        /// <summary>
        /// Text for an empty or zero value: "0" with no decimals, otherwise "0." plus one zero per
        /// place, e.g. 2 places give "0.00".
        /// </summary>
        private string m_zeroText = "0";
        #endregion
        public MjNumericBox() : base()
        {

        }

        #region Override Method
        /// <summary>
        /// Disabling the IME keeps composed characters out. MaxLength is 15 for integers, otherwise
        /// 15 plus the places plus one for the point, e.g. 2 places give 18.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            DataObject.AddPastingHandler(this, new DataObjectPastingEventHandler(TextBoxPasting));
            TextAlignment = TextAlignment.Right;
            if (Text == string.Empty)
                Text = m_zeroText;

            if (m_decimalPlaces == 0)
                MaxLength = 15;
            else
                MaxLength = 15 + (m_decimalPlaces + 1);

            InputMethod.SetIsInputMethodEnabled(this, false);
        }
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);
            SelectAll();
        }

        /// <summary>
        /// A click on an unfocused box only focuses it and is marked handled, so it cannot place
        /// the caret and undo the select-all done in OnGotKeyboardFocus.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            if (!IsKeyboardFocusWithin)
            {
                Focus();
                e.Handled = true;
            }
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            // Empty, unparsable or zero text is reset to the zero text with the skip flag raised,
            // so DoTextChanged leaves it; e.g. a lone "-" with 2 places becomes "0.00".
            if (Text == string.Empty || !IsNumeric(Text) || GMod.ConvertToDouble(Text) == 0)
            {
                m_isSkip_ChangeEvent = true;
                Text = m_zeroText;
                m_isSkip_ChangeEvent = false;
            }

            m_isUserInput = false;

            base.OnLostFocus(e);
        }

        /// <summary>
        /// Space is swallowed, and Delete and Backspace mark user input only when something would
        /// be removed: a selection, or a character after or before the caret. Enter and the arrow
        /// keys may move focus; other keys are checked against the kept sign, point and caret.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if(e.Key == Key.Space)
            {
                e.Handled = true;
                return;
            }            

            if (e.Key == Key.Delete)
            {
                if (SelectionLength > 0 || SelectionStart < Text.Length)
                    m_isUserInput = true;
            }
            else if (e.Key == Key.Back)
            {
                if (SelectionLength > 0 || SelectionStart > 0)
                    m_isUserInput = true;
            }

            //엔터와 상하방향키를 눌렀을때 Tab처럼 다음/이전 컨트롤로 이동함
            if (m_enterMoveNextControl)
            {
                // Enter and Down map to 1 (next control), Up to -1 (previous); other keys leave 0
                // and fall through to the editing rules.
                int nNextDirection = 0;
                switch (e.Key)
                {
                    case Key.Return:
                        nNextDirection = 1;
                        break;
                }
                if (nNextDirection == 0)
                {
                    switch (e.Key)
                    {
                        case Key.Up:
                            nNextDirection = -1;
                            break;
                        case Key.Down:
                            nNextDirection = 1;
                            break;
                    }
                }

                if (nNextDirection != 0)
                {
                    UIElement elem = e.OriginalSource as UIElement;
                    e.Handled = true;
                    if (nNextDirection == 1)
                        elem.MoveFocus(new TraversalRequest(System.Windows.Input.FocusNavigationDirection.Next));
                    else
                        elem.MoveFocus(new TraversalRequest(System.Windows.Input.FocusNavigationDirection.Previous));

                    return;
                }
            }


            #region Special Key Inputx
            //Delete키 처리
            if (e.Key == Key.Delete)
            {
                // With the caret just before the point, Delete skips over it, so "12.34" with the
                // caret at 2 loses the 3 and becomes "12.4", which DoTextChanged pads to "12.40".
                if (m_decimalPlaces > 0 && SelectionLength == 0)
                {
                    if (SelectionStart < Text.Length && Text.Substring(SelectionStart, 1) == ".")
                        SelectionStart += 1;
                }
                base.OnPreviewKeyDown(e);
                return;
            }

            //Back키 처리
            if (e.Key == Key.Back)
            {
                // Backspace right after a comma removes the digit before it; if that is the only
                // leading digit, as in "1,234" with the caret at 2, both characters are selected
                // and deleted, giving "234". Right after the point the caret steps before it, so
                // "12.50" with the caret at 3 becomes "1.50".
                if (SelectionLength == 0 && SelectionStart > 0)
                {
                    if (Text.Substring(SelectionStart - 1, 1) == ",")
                    {
                        if (SelectionStart == 2)
                        {
                            SelectionStart = 0;
                            SelectionLength = 2;
                        }
                        else
                            SelectionStart -= 1;
                    }
                    else if (Text.Substring(SelectionStart - 1, 1) == ".")
                        SelectionStart -= 1;
                }
                base.OnPreviewKeyDown(e);
                return;
            }
            #endregion

            //부호문자가 있나
            bool blnContainsMinus = Text.Contains("-") == false ? false : SelectedText.Contains("-") == false ? true : false;
            //소수점 문자가 있나
            bool blnContainsPeriod = Text.Contains(".") == false ? false : SelectedText.Contains(".") == false ? true : false;
            bool IsNumber = false;
            // 숫자인가?
            if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9))
                IsNumber = true;

            if (IsNumber)
            {
                //-부호가 제일 앞에 있으면 숫자가 못들어오게 한다
                if (SelectionStart == 0)
                {
                    if (blnContainsMinus)
                    {
                        e.Handled = true;
                        return;
                    }
                }

                //소수점보다 뒤이면 한 자리를 선택해서 덮어쓴다
                if (blnContainsPeriod && SelectionLength == 0)
                {
                    // Digits after the point overwrite rather than insert, so the decimal count
                    // stays fixed: in "1.50" with the caret at 3 one character is selected and
                    // typing 7 gives "1.57". At the end of the text the digit is rejected.
                    int nDecimalPos = Text.IndexOf(".");
                    if (SelectionStart > nDecimalPos)
                    {
                        if (SelectionStart == Text.Length)
                        {
                            e.Handled = true;
                            return;
                        }
                        SelectionLength = 1;
                    }
                }
            }
            else if (e.Key == Key.Decimal || e.Key == Key.OemPeriod)
            {
                // A second point is never inserted; a caret right before the existing point hops
                // past it, moving typing into the decimals. With 0 places the key passes here and
                // IsTextAllowed rejects the "." text later.
                if (blnContainsPeriod)
                {
                    if (SelectionLength == 0 && SelectionStart == Text.IndexOf("."))
                        SelectionStart += 1;
                    e.Handled = true;
                    return;
                }
                else if (SelectionStart == 0)
                {
                    if (blnContainsMinus)
                    {
                        e.Handled = true;
                        return;
                    }
                }

            }
            else if (e.Key == Key.Subtract || e.Key == Key.OemMinus)
            {
                if (SelectionStart != 0 || blnContainsMinus)
                {
                    e.Handled = true;
                    return;
                }
            }
            base.OnPreviewKeyDown(e);
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            m_isUserInput = true;           
            if (!IsTextAllowed(e.Text))//한글이 들어오지 않게 한다
            {
                e.Handled = true;
                return;
            }            

            base.OnPreviewTextInput(e);
        }

        /// <summary>
        /// m_isModified is updated first, then DoTextChanged may assign Text, raising a nested
        /// change before the base raises this one.
        /// </summary>
        protected override void OnTextChanged(TextChangedEventArgs e)
        {

            //이걸 첫줄로 적어줌            
            if (m_isUserInput)
                m_isModified = true;
            else
                m_isModified = false;

            DoTextChanged();

            base.OnTextChanged(e);
        }
        #endregion
        #region Private Function
        /// <summary>
        /// NumberStyles.Any with the invariant culture accepts signs, group separators and
        /// exponents, so "1,234.50" and "1E3" both count as numeric.
        /// </summary>
        private bool IsNumeric(Object _expression)
        {
            double retNum;

            bool isNum = Double.TryParse(Convert.ToString(_expression), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out retNum);
            return isNum;
        }
        private bool IsTextAllowed(string _text)
        {
            if (_text == string.Empty)
                return true;

            Regex regex;
            // The pattern checks every character, so input passes only when all characters are
            // allowed.
            if (m_decimalPlaces == 0)
                regex = new Regex("^[0-9-]+$"); //regex that matches allowed text
            else
                regex = new Regex("^[0-9.-]+$"); //regex that matches allowed text

            return regex.IsMatch(_text);
        }


        private void TextBoxPasting(object sender, DataObjectPastingEventArgs e)
        {
            // Only the first line of pasted text is checked, after trimming and removing commas;
            // an empty or disallowed result cancels the paste, non-text data is cancelled too.
            if (e.DataObject.GetDataPresent(typeof(System.String)))
            {
                String text = (String)e.DataObject.GetData(typeof(System.String));
                // The box keeps only the first line of pasted text, and the thousands separators
                // it shows itself may come back in a paste, e.g. "1,234" copied from a grid cell.
                string pasted = text.Split('\r', '\n')[0].Trim().Replace(",", string.Empty);

                if (pasted == string.Empty || !IsTextAllowed(pasted))
                {
                    e.CancelCommand();
                    return;
                }

                m_isUserInput = true;
            }
            else
            {
                e.CancelCommand();
            }
        }

        /// <summary>
        /// Formats the integer part with "#,0" and appends the decimal part unchanged, e.g.
        /// "1234567.50" becomes "1,234,567.50"; the group separator comes from the current culture.
        /// long.Parse drops the sign of "-0", and DoTextChanged sends such values to a branch that
        /// does not call this.
        /// </summary>
        private string SetComma(string argNum)
        {
            string strResult = string.Empty;

            if (argNum.Contains("."))
            {
                int nIndex = argNum.Substring(argNum.IndexOf('.')).Length;   //  해당 숫자 소수점 이하 자릿수
                char[] token = { '.' };
                string[] splitNum = argNum.Split(token);    //  해당 숫자의 정수부와 소수점부로 나눈다.
                string strFormat = string.Format("{0:#,0}", long.Parse(splitNum[0]));
                strResult = string.Format("{0}.{1}", strFormat, splitNum[1]);
            }
            else
            {
                string strFormat = string.Format("{0:#,0}", long.Parse(argNum));
                strResult = string.Format("{0}", strFormat);
            }

            return strResult;
        }

        private void DoTextChanged()
        {
            if (Text == string.Empty || Text == "-")
                return;

            if (Text.IndexOf('E') > 0)
                return;

            // Returns for the change raised by this method's own assignment, ending the recursion.
            if (m_isSkip_ChangeEvent)
                return;

            int selectPos = 0;
            string textTmp = string.Empty;
            string calcNum = string.Empty;
            try
            {
                textTmp = base.Text;
                selectPos = base.SelectionStart;
                calcNum = textTmp;
                // A leading comma is dropped and a lone point becomes "0." before
                // Convert.ToDecimal reads the text.
                if (calcNum.Substring(0, 1).Equals(","))
                    calcNum = calcNum.Substring(1);
                else if (calcNum == ".")
                    calcNum = "0.";

                string sInputNumber = string.Empty;
                sInputNumber = "F" + m_decimalPlaces.ToString();


                // Values containing "-0" keep their sign while typed: with 2 places "-0" formats
                // to "0.00" and gets the minus back as "-0.00", without separators. Other text
                // goes through the F format and SetComma, e.g. "12345" with 0 places becomes
                // "12,345".
                if (calcNum.Contains("-0") && DecimalPlaces != 0)
                {
                    calcNum = string.Format("{0:" + sInputNumber + "}", Convert.ToDecimal(calcNum));
                    if (!calcNum.Contains("-"))
                        calcNum = "-" + calcNum;
                }
                else
                {
                    calcNum = string.Format("{0:" + sInputNumber + "}", Convert.ToDecimal(calcNum));
                    if (m_thousandsSeparator)
                        calcNum = SetComma(calcNum);
                }

                if (textTmp == calcNum)
                    return;

                // When the integer part changed in length (a separator appeared) the caret moves
                // right one, e.g. "1234" at 4 becomes "1,234" at 5; padded decimals alone leave
                // it. A shorter result moves it left one, never below 0, e.g. "1,23" at 4 becomes
                // "123" at 3.
                if (textTmp.Length < calcNum.Length)
                {
                    if (textTmp.Split(new char[] { '.' })[0] != calcNum.Split(new char[] { '.' })[0])
                        selectPos += 1;
                }
                else if (textTmp.Length > calcNum.Length)
                {
                    selectPos -= 1;
                    if (selectPos < 0)
                        selectPos = 0;
                }

                // The skip flag covers the assignment and MaxLength is reapplied; the caret is set
                // afterwards because assigning Text moves it.
                m_isSkip_ChangeEvent = true;
                Text = calcNum;
                if (m_decimalPlaces == 0)
                    MaxLength = 15;
                else
                    MaxLength = 15 + (m_decimalPlaces + 1);
                m_isSkip_ChangeEvent = false;

                SelectionStart = selectPos;
            }
            catch (Exception ex)
            {
                // Conversion errors, e.g. for "1-2", go to GMod.ExceptionCommon and the text stays
                // as typed.
                GMod.ExceptionCommon(ex);
            }
        }
        #endregion
        #region Public Property

        private bool m_enterMoveNextControl = true;//엔터키를 누르면 다음 컨트롤로 이동할지 말지 결정함

        /// <summary>
        /// 엔터키와 상하방향키를 눌렀을때 Tab처리 여부
        /// </summary>
        [Category("Ralrarex")]
        [Description("엔터키와 상하방향키를 눌렀을때 Tab처리 여부")]
        [DefaultValue(true)]
        public bool EnterMoveNextControl
        {
            get { return m_enterMoveNextControl; }
            set { m_enterMoveNextControl = value; }
        }

        /// <summary>
        /// Text값이 수정되었는지 여부를 설정하거나 반환합니다. WinForm의 Modified속성과 비슷합니다.
        /// </summary>
        [Category("Ralrarex")]
        [Description("Text값이 수정되었는지 여부를 설정하거나 반환합니다. WinForm의 Modified속성과 비슷합니다.")]
        [DefaultValue(false)]
        [Browsable(false)]
        public bool IsModified
        {
            get { return m_isModified; }
            set { m_isModified = value; }
        }


        private bool m_thousandsSeparator = true;
        /// <summary>
        /// 1000단위 구분자(콤마) 표시여부(예: 1,000,000)
        /// </summary>
        [Category("Ralrarex")]
        [Description("1000단위 구분자(콤마) 표시여부(예: 1,000,000)")]
        [DefaultValue(true)]
        public bool ThousandsSeparator
        {
            get { return m_thousandsSeparator; }
            set { m_thousandsSeparator = value; DoTextChanged(); }
        }


        /// <summary>
        /// 소수점 이하 자릿수
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [Category("Ralrarex")]
        [Description("소수점 이하 자릿수")]
        [DefaultValue(0)]
        public int DecimalPlaces
        {
            get { return m_decimalPlaces; }
            set
            {
                if (value < 0)
                {
                    MessageBox.Show("DecimalPlaces속성의 입력범위는 0~99 입니다.");
                    value = 0;
                }
                else if (value > 99)
                {
                    MessageBox.Show("DecimalPlaces속성의 입력범위는 0~99 입니다.");
                    value = 99;
                }
                m_decimalPlaces = value;

                // The zero text is rebuilt and the current text reformatted, e.g. "5" becomes
                // "5.00" for 2 places.
                if (m_decimalPlaces == 0)
                    m_zeroText = "0";
                else
                {
                    m_zeroText = "0.";
                    for (int i = 0; i < m_decimalPlaces; i++)
                        m_zeroText += "0";
                }

                DoTextChanged();
            }
        }
        [Browsable(false)]
        public decimal Value
        {
            get
            {
                // Text IsNumeric rejects yields zero; otherwise decimal.Parse with
                // NumberStyles.Any reads separators, so "1,234.50" gives 1234.50.
                if (IsNumeric(Text) == false)
                    return decimal.Zero;
                else
                    return decimal.Parse(Text, System.Globalization.NumberStyles.Any);

            }
        }
        #endregion

    }
}
