namespace MjWpfControls
{
    /// <summary>
    ///  MjTextBox의 입력모드
    /// </summary>
    public enum MjTextBoxInputType
    {
        /// <summary>
        /// 텍스트 박스에 아무입력를 모두를 허용한다. 
        /// </summary>
        AnyText         = 0,

        /// <summary>
        /// 텍스트 박스에  0~9 까지의 숫자만 허용한다.
        /// </summary>
        NumberOnly      = 1,

        /// <summary>
        /// 텍스트 박스에  0~9 까지의 숫자와 dash
        /// </summary>
        NumberDash      = 2,

        /// <summary>
        /// 텍스트 박스에 A~Z 까지의 알파벳만 허용
        /// </summary>
        AlphaNumeric    = 3,

        /// <summary>
        /// Every member has an explicit number. When adding a mode, give it a new number rather
        /// than renumbering, so existing numeric values keep their meaning.
        /// </summary>
        AlphaNumericDash = 4,

        /// <summary>
        /// 전화번호
        /// </summary>
        TelNo = 5,

        /// <summary>
        /// This is a distinct mode from BizNo and JuminNo, with its own value of 6.
        /// </summary>
        BizJuminNo = 6,

        /// <summary>
        /// 사업자 번호
        /// </summary>
        BizNo = 7,

        /// <summary>
        /// 주민번호
        /// </summary>
        JuminNo = 8,

        /// <summary>
        /// 메일
        /// </summary>
        EMail = 9,

        /// <summary>
        /// 건강보험UDI
        /// </summary>
        UDI = 10,

    }
}
