/*
 * Extends TextBox with an input mode, AcceptInputType, that filters typed and pasted characters
 * through IsTextAllowed. For the BizNo, JuminNo, BizJuminNo, TelNo and EMail modes it also checks
 * or reformats the whole text when the user tries to leave the box. OnPreviewLostKeyboardFocus
 * does this only after user edits, known from m_isModified, which OnTextChanged derives from
 * m_isUserInput; the key, text and paste handlers set that flag and focus loss clears it. A failed
 * check marks the preview focus event handled, keeping focus here, and the validators report
 * through message boxes, some offering a Yes/No override. Enter, Up and Down can move focus like
 * Tab in single-line boxes.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Data;

namespace MjWpfControls
{
    /// <summary>
    /// RalneTia WPF TextBox
    /// </summary>
    [Description("RalneTia WPF TextBox")]
    public class MjTextBox : TextBox
    {
        public MjTextBox() : base()
        {

        }

        #region Override Method
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            DataObject.AddPastingHandler(this, new DataObjectPastingEventHandler(TextBoxPasting));
        }
        #endregion

        #region Variable
        /// <summary>
        /// AnyText, the default, skips every character filter and the focus-loss check.
        /// </summary>
        private MjTextBoxInputType m_acceptInputType = MjTextBoxInputType.AnyText;

        //사용자가 강제로 수정하는건 true
        //Text에 자꾸 ""이 들어와서 ".Text = """ 을 하는데 그때마다 Modified가 되므로
        //Modified 변수는 따로 있고 한글입력이나 포커스가 벗어날때 다른 텍스트값이 들어가지는걸 방지함
        private bool m_isUserInput = false;
        /// <summary>
        /// Backs IsModified and gates the focus-loss check; recomputed on every text change, so
        /// changes made while m_isUserInput is false reset it.
        /// </summary>
        private bool m_isModified = false;
        /// <summary>
        /// Set on a right-button press so the focus that press brings skips SelectAll once in
        /// OnGotKeyboardFocus.
        /// </summary>
        private bool m_isRigtClick = false;
        #endregion

        #region Property
        /// <summary>
        /// 입력허용 Type
        /// </summary>
        [Category("Ralrarex")]
        [Description("입력허용 Type")]
        [DefaultValue(MjTextBoxInputType.AnyText)]
        public MjTextBoxInputType AcceptInputType
        {
            get { return m_acceptInputType; }
            // The IME is switched on only for AnyText; every restricted mode turns it off so
            // composed characters cannot arrive.
            set
            {
                m_acceptInputType = value;
                if (m_acceptInputType == MjTextBoxInputType.AnyText)
                {
                    if (InputMethod.GetIsInputMethodEnabled(this) == false)
                        InputMethod.SetIsInputMethodEnabled(this, true);
                }
                else
                {
                    if (InputMethod.GetIsInputMethodEnabled(this) == true)
                        InputMethod.SetIsInputMethodEnabled(this, false);
                }
            }
        }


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

        /// <summary>
        /// When true, a BizNo check on a number that is not 10 digits long asks Yes/No instead of
        /// rejecting it outright.
        /// </summary>
        private bool m_isOverCompSn = false;

        /// <summary>
        /// 해외 사업자번호 입력가능 여부를 설정합니다.(최대 20자리)
        /// </summary>
        [Category("Ralrarex")]
        [Description("해외 사업자번호 입력가능 여부를 설정합니다.(최대 20자리)")]
        [DefaultValue(false)]
        [Browsable(false)]
        public bool IsOverCompSn
        {
            get { return m_isOverCompSn; }
            set { m_isOverCompSn = value; }
        }

        private MjHangulMode m_hangulMode = MjHangulMode.Hangul;

        /// <summary>
        /// 포커스를 받을 때의 한/영 입력 상태 (IME 변환 모드)
        /// </summary>
        [Category("Ralrarex")]
        [Description("포커스를 받을 때의 한/영 입력 상태")]
        public MjHangulMode HangulMode
        {
            get { return m_hangulMode; }
            // English sets Alphanumeric as the preferred IME conversion mode and any other value
            // Native; the field default alone sets no preference until this setter runs.
            set
            {
                m_hangulMode = value;
                InputMethod.SetPreferredImeConversionMode(this, value == MjHangulMode.English ? ImeConversionModeValues.Alphanumeric : ImeConversionModeValues.Native);
            }
        }
        #endregion

        #region Override Function
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);
            if (m_isRigtClick)
            {
                m_isRigtClick = false;
                return;
            }

            SelectAll();
        }

        /// <summary>
        /// An unfocused box takes focus and swallows the click so the select-all is kept; only
        /// clicks in an already focused box reach the base.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if (!IsKeyboardFocusWithin)
            {
                Focus();
                e.Handled = true;
            }
            else
                base.OnPreviewMouseLeftButtonDown(e);
        }

        protected override void OnPreviewMouseRightButtonDown(MouseButtonEventArgs e)
        {
            m_isRigtClick = true;
            base.OnPreviewMouseRightButtonDown(e);
        }

        /// <summary>
        /// Text ending in a space is trimmed of trailing whitespace before m_isUserInput is
        /// cleared, so after a typed edit the trim also counts as a modification.
        /// </summary>
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);

            //공백일때 ""이 들어가므로
            if (Text.EndsWith(" "))
                Text = Text.TrimEnd(null);

            m_isUserInput = false;
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            //이걸 첫줄로 적어줌            
            if (m_isUserInput)
                m_isModified = true;
            else
                m_isModified = false;

            base.OnTextChanged(e);
        }

        /// <summary>
        /// Marks user input for keys that can change the text: Return in a multiline box, Space,
        /// Delete or Backspace only when something would be removed, and ImeProcessed for IME
        /// composition.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            //엔터를 눌러서 라인변경하는거면
            if (e.Key == Key.Return)
            {
                if (AcceptsReturn)
                    m_isUserInput = true;
            }
            else if (e.Key == Key.Space)
            {
                m_isUserInput = true;
            }
            else if (e.Key == Key.Delete)
            {
                if (SelectionLength > 0 || SelectionStart < Text.Length)
                    m_isUserInput = true;
            }
            else if (e.Key == Key.Back)
            {
                if (SelectionLength > 0 || SelectionStart > 0)
                    m_isUserInput = true;
            }
            else if(e.Key == Key.ImeProcessed)
            {
                m_isUserInput = true;
            }
            


            //엔터와 상하방향키를 눌렀을때 Tab처럼 다음/이전 컨트롤로 이동함
            if (m_enterMoveNextControl && !AcceptsReturn)
            {
                // Runs only when AcceptsReturn is false, so a multiline box keeps Enter for new
                // lines; Enter and Down go to the next control, Up to the previous, and the key is
                // marked handled.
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
            base.OnPreviewKeyDown(e);

        }

        /// <summary>
        /// The flag is set before filtering, so even rejected text counts as user input; AnyText
        /// input goes straight to the base.
        /// </summary>
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            m_isUserInput = true;

            if (m_acceptInputType == MjTextBoxInputType.AnyText)
            {
                base.OnPreviewTextInput(e);
                return;
            }

            if (!IsTextAllowed(e.Text)) //입력된 값을 다 체크함. 영어가 입력돼도 체크하므로 OnPreviewKeyDown에서 체크하지 않음
            {
                e.Handled = true;
                return;
            }

            base.OnPreviewTextInput(e);
        }

        /// <summary>
        /// Nothing is checked for empty text, text the user did not change, or AnyText mode; modes
        /// without a case below, such as NumberOnly, leave freely. Marking the event handled keeps
        /// keyboard focus in the box.
        /// </summary>
        protected override void OnPreviewLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            if (m_isModified == false || Text == string.Empty || m_acceptInputType == MjTextBoxInputType.AnyText)
            {
                base.OnPreviewLostKeyboardFocus(e);
                return;
            }

            string result = string.Empty;
            switch (m_acceptInputType)
            {
                case MjTextBoxInputType.BizNo:
                    if (FormatSaUpNumb(Text, ref result) == false)
                    {
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        if (Text != result)
                            Text = result;
                    }
                    break;
                case MjTextBoxInputType.JuminNo:
                    if (FormatJuMinNumb(Text, ref result) == false)
                    {
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        if (Text.Equals(result) == false)
                            Text = result;
                    }
                    break;
                case MjTextBoxInputType.BizJuminNo:
                    // Thirteen digits after removing dashes select the JuminNo rules, anything
                    // else the BizNo rules; the result is written back only when it differs.
                    if (Text.Replace("-", "").Length == 13)
                    {
                        if (FormatJuMinNumb(Text, ref result) == false)
                        {
                            e.Handled = true;
                            return;
                        }
                    }
                    else
                    {
                        if (FormatSaUpNumb(Text, ref result) == false)
                        {
                            e.Handled = true;
                            return;
                        }
                    }
                    
                    if (Text.Equals(result) == false)
                        Text = result;
                    break;
                case MjTextBoxInputType.TelNo:
                    // Phone numbers are never rejected, only rewritten by FormatTelNumb.
                    Text = this.FormatTelNumb(Text);
                    break;
                case MjTextBoxInputType.EMail:
                    // An invalid address shows a message and keeps focus; a valid one is left as
                    // typed, untrimmed.
                    if (IsValidEmail(Text) == false)
                    {
                        System.Windows.MessageBox.Show(MjWpfControls.Properties.Resources.Str041, MjWpfControls.Properties.Resources.Str042);
                        e.Handled = true;
                        return;
                    }
                    break;
            }

            base.OnPreviewLostKeyboardFocus(e);
        }

        #endregion

        #region Private Function
        /// <summary>
        /// Validates first; a text of exactly 10 characters is stripped of dashes and split 3-2-5,
        /// e.g. "1234567890" becomes "123-45-67890", while any other accepted text is returned
        /// unchanged.
        /// </summary>
        private bool FormatSaUpNumb(string _strNum, ref string _outResult)
        {
            if (this.IsValidSaUpNumb(_strNum) == false )
                return false;

            if (_strNum.Length == 10)
            {
                string tmpszNo = _strNum.Replace("-", "");
                _outResult = tmpszNo.Substring(0, 3) + "-" + tmpszNo.Substring(3, 2) + "-" + tmpszNo.Substring(5);
            }
            else
                _outResult = _strNum;

            return true;
        }
        /// <summary>
        /// Validates first; a 14-character text is kept, otherwise the dashes are removed and one
        /// is placed after the sixth digit, e.g. "1234561234567" becomes "123456-1234567".
        /// </summary>
        private bool FormatJuMinNumb(string _strNum, ref string _outResult)
        {
            if (this.IsValidJuMinNumb(_strNum) == false)
                return false;

            if (_strNum.Length == 14)
                _outResult = _strNum;
            else if (_strNum.Length >= 6)
            {
                string tmpszNo = _strNum.Replace("-", "");
                _outResult = tmpszNo.Substring(0, 6) + "-" + tmpszNo.Substring(6);
            }

            return true;
        }

        /// <summary>
        /// Texts shorter than 6 or at least 14 characters, and non-numeric texts holding 4 or fewer
        /// digits, come back unchanged; other non-numeric texts are reduced to their digits. A "02"
        /// prefix with at least 7 digits gets a 2-digit first group, another "0" prefix with at
        /// least 9 digits a 3-digit one, and the last four digits form the final group:
        /// "0212345678" gives "02-1234-5678", "0311234567" gives "031-123-4567", "1234567" gives
        /// "123-4567".
        /// </summary>
        private string FormatTelNumb(string _strNum)
        {
            int nPointer = 0;
            string returnString = string.Empty;
            if (_strNum.Length < 6 || _strNum.Length >= 14)
                return _strNum;

            if (!IsNumeric(_strNum))
            {
                returnString = "";
                for (int nLoop = 0; nLoop < _strNum.Length; nLoop++)
                {
                    if (this.IsNumeric(_strNum.Substring(nLoop, 1)))
                        returnString += _strNum.Substring(nLoop, 1);
                }
                     
                //숫자로만 이루어진 문자열이 4자리 이하인지
                if (returnString.Length <= 4)
                    return _strNum;
            }
            else
            {
                returnString = _strNum;
            }


            if (returnString.StartsWith("02") && returnString.Length >= 7)
                nPointer = 2;
            else if (returnString.StartsWith("0") && returnString.Length >= 9)
                nPointer = 3;
            else
                nPointer = 0;

            if (nPointer == 0)
                returnString = returnString.Substring(0, returnString.Length - 4) + "-" + returnString.Substring(returnString.Length - 4);
            else
                returnString = returnString.Substring(0, nPointer) + "-" + returnString.Substring(nPointer, returnString.Length - 4 - nPointer) + "-" + returnString.Substring(returnString.Length - 4);

            return returnString;
        }

        private bool IsValidEmail(string _email)
        {
            if (_email == string.Empty)
                return false;

            string strResult = _email.Trim();

            Regex objRegEx = new Regex("^[\\w-\\.]+@([\\w-]+\\.)+[\\w-]{1,4}$");
            return objRegEx.IsMatch(strResult);
        }

        /// <summary>
        /// Requires 13 digits once the text is trimmed and its dashes removed; a wrong length or a
        /// parse failure shows a message and returns false.
        /// </summary>
        private bool IsValidJuMinNumb(string _idNo)
        {
            Single nTotal = 0.0F;
            string _idNoWithoutHypen = string.Empty;
            _idNoWithoutHypen = _idNo.Trim().Replace("-", "");
            string msg =string.Empty;
            if (_idNoWithoutHypen.Length != 13)
            {
                msg = string.Format("'{0}'은 유효한 주민등록번호 길이가 아닙니다.", _idNo);
                System.Windows.MessageBox.Show(msg, MjWpfControls.Properties.Resources.Str043);
                return false;
            }

            if (!IsNumeric(_idNoWithoutHypen))
            {
                msg = string.Format(MjWpfControls.Properties.Resources.Str044, _idNo);
                System.Windows.MessageBox.Show(msg, MjWpfControls.Properties.Resources.Str043);
                return false;
            }

            #region 2020년10월이후 주민등록번호 셋팅 변경 (숫자하나더생김 3,4,7,8)
            // When the first four digits read as a number of at least 2010 and the seventh digit
            // is 3, 4, 7 or 8, the number is accepted without the checksum.
            if (System.Convert.ToDouble(_idNoWithoutHypen.ToString().Substring(0, 4)) >= 2010)
            {
                if (_idNoWithoutHypen.Substring(6, 1).Equals("3") || _idNoWithoutHypen.Substring(6, 1).Equals("4") || _idNoWithoutHypen.Substring(6, 1).Equals("7") || _idNoWithoutHypen.Substring(6, 1).Equals("8"))
                    return true;
            }
            #endregion

            // The first 12 digits are multiplied by the matching digit of constValue and summed;
            // the check value is 11 minus the sum mod 11, with 10 mapped to 0 and 11 to 1, and
            // must equal the 13th digit. For "123456-7890123" the sum is 272, 272 mod 11 is 8 and
            // 11 - 8 = 3 matches the last digit. A mismatch asks Yes/No, defaulting to No, and Yes
            // accepts.
            string constValue = "234567892345";
            for (int i = 0; i < 12; i++)
            {
                nTotal = nTotal + System.Convert.ToInt32(_idNoWithoutHypen.Substring(i, 1)) * System.Convert.ToInt32(constValue.Substring(i, 1));
            }

            nTotal = 11 - (nTotal % 11);

            if (nTotal == 10)
                nTotal = 0;
            else if (nTotal == 11)
                nTotal = 1;


            if (System.Convert.ToBoolean(System.Convert.ToInt32(_idNoWithoutHypen.Substring(12, 1)) == nTotal))
                return true;
            else
            {
                msg = string.Format("'{0}'은 유효한 주민등록번호가 아닙니다.\n오타가 있는지 확인바랍니다.\n\n그래도 이 번호를 허용하시겠습니까?\n2020년 10월 이후에 주민번호를 변경하셨을 경우엔\n예(Y)를 눌러주세요.", _idNo);
                if (System.Windows.MessageBoxResult.Yes == System.Windows.MessageBox.Show(msg, MjWpfControls.Properties.Resources.Str043, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No))
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Strips dashes and needs 10 digits; other lengths fail with a message unless
        /// m_isOverCompSn lets the user accept them through a Yes/No prompt. Non-numeric text and a
        /// "01" prefix fail with a message.
        /// </summary>
        private bool IsValidSaUpNumb(string _strNum)
        {
            long tmpTotal = 0;
            string msg;
            string sNo = _strNum.Trim().Replace("-", "");

            if (sNo.Length != 10)
            {
                if (m_isOverCompSn == false)
                {
                    msg = string.Format("'{0}'은 유효한 사업자등록번호 길이가 아닙니다.", _strNum);
                    System.Windows.MessageBox.Show(msg, MjWpfControls.Properties.Resources.Str045);
                    return false;
                }
                else
                {
                    msg = string.Format("'{0}'은 유효한 사업자등록번호가 아닙니다.\n오타가 있는지 확인바랍니다.\n\n그래도 이 번호를 허용하시겠습니까?", _strNum);
                    if (System.Windows.MessageBoxResult.Yes == System.Windows.MessageBox.Show(msg, MjWpfControls.Properties.Resources.Str045, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No))
                        return true;

                    return false;
                }
            }

            if (!this.IsNumeric(sNo))
            {
                msg = string.Format(MjWpfControls.Properties.Resources.Str046, _strNum);
                System.Windows.MessageBox.Show(msg, MjWpfControls.Properties.Resources.Str045);
                return false;
            }

            if (sNo.Substring(0, 2) == "01")
            {
                msg = string.Format("'{0}'은 유효한 사업자등록번호가 아닙니다.", _strNum);
                System.Windows.MessageBox.Show(msg, MjWpfControls.Properties.Resources.Str045);
                return false;
            }

            // The first eight digits are weighted 1, 3, 7, 1, 3, 7, 1, 3 and summed; the ninth
            // digit times 5 adds its tens and units digits, and the tenth digit is added last; the
            // total must be divisible by 10. For "123-45-67891": 120, plus 4 + 5 from 9 × 5 = 45,
            // plus 1 gives 130, which passes. A failing total gets the same Yes/No override.
            long tmpSum = System.Convert.ToInt32(sNo.Substring(0, 1)) + System.Convert.ToInt32(sNo.Substring(1, 1)) * 3 + System.Convert.ToInt32(sNo.Substring(2, 1)) * 7 +
                System.Convert.ToInt32(sNo.Substring(3, 1)) + System.Convert.ToInt32(sNo.Substring(4, 1)) * 3 + System.Convert.ToInt32(sNo.Substring(5, 1)) * 7 +
                System.Convert.ToInt32(sNo.Substring(6, 1)) + System.Convert.ToInt32(sNo.Substring(7, 1)) * 3;

            tmpTotal = System.Convert.ToInt32(sNo.Substring(8, 1)) * 5;
            if ((tmpSum + (System.Convert.ToInt32(tmpTotal) / 10 + System.Convert.ToInt32(tmpTotal) % 10) + System.Convert.ToInt32(sNo.Substring(9, 1))) % 10 == 0)
                return true;
            else
            {
                msg = string.Format("'{0}'은 유효한 사업자등록번호가 아닙니다.\n오타가 있는지 확인바랍니다.\n\n그래도 이 번호를 허용하시겠습니까?", _strNum);
                if (System.Windows.MessageBoxResult.Yes == System.Windows.MessageBox.Show(msg, MjWpfControls.Properties.Resources.Str045, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No))
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Accepts anything Double.TryParse reads with NumberStyles.Any in the invariant culture,
        /// including signs and group separators.
        /// </summary>
        private bool IsNumeric(Object _expression)
        {
            double retNum;
            bool isNum = Double.TryParse(Convert.ToString(_expression), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out retNum);
            return isNum;
        }

        /// <summary>
        /// Each pattern matches a disallowed character, so text passes when none is found. The five
        /// dash-number modes share digits and hyphen, UDI also admits the listed symbols, and modes
        /// without a case, such as EMail, pass here and are checked only on focus loss.
        /// </summary>
        private bool IsTextAllowed(string _text)
        {
            if (m_acceptInputType == MjTextBoxInputType.AnyText
               || _text == string.Empty)
                return true;

            Regex regex;
            switch (m_acceptInputType)
            {
                case MjTextBoxInputType.NumberOnly:
                    regex = new Regex("[^0-9]+"); //regex that matches disallowed text
                    return !(regex.IsMatch(_text));
                case MjTextBoxInputType.NumberDash:
                case MjTextBoxInputType.TelNo:
                case MjTextBoxInputType.BizJuminNo:
                case MjTextBoxInputType.BizNo:
                case MjTextBoxInputType.JuminNo:
                    regex = new Regex("[^0-9-]+"); //regex that matches disallowed text
                    return !(regex.IsMatch(_text));
                case MjTextBoxInputType.AlphaNumeric:
                    regex = new Regex("[^0-9a-zA-Z]+"); //regex that matches disallowed text
                    return !(regex.IsMatch(_text));
                case MjTextBoxInputType.AlphaNumericDash:
                    regex = new Regex("[^0-9a-zA-Z-]+"); //regex that matches disallowed text
                    return !(regex.IsMatch(_text));
                case MjTextBoxInputType.UDI:
                    regex = new Regex("[^0-9a-zA-Z=/.>}&|,)($+]+");
                    return !(regex.IsMatch(_text));
            }
            return true;
        }
        /// <summary>
        /// The whole pasted string is checked, so a line break fails every restricted pattern; an
        /// accepted paste counts as user input and non-text data is cancelled.
        /// </summary>
        private void TextBoxPasting(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(System.String)))
            {
                String text = (String)e.DataObject.GetData(typeof(System.String));
                
                if (!IsTextAllowed(text))
                {
                    e.CancelCommand();
                }
                else
                {
                    m_isUserInput = true;
                }
            }
            else
            {
                e.CancelCommand();
            }
        }
        #endregion
    }
}
