namespace TorreVex
{
    /// <summary>
    /// 코드 분류별 열거형 모음
    /// </summary>
    public static class Enums
    {
        /// <summary>
        /// 수납(receive)의 입력 구분(input_type)
        /// </summary>
        public static class 수납입력종류
        {
            /// <summary>
            /// POS에서 수납 후 발행
            /// </summary>
            public enum POS수납후P
            {
                현금 = 10,
                혼합 = 11,
            }
        }
    }

    /// <summary>
    /// 판매전표의 입력 구분(sale_m.input_type)
    /// </summary>
    public enum InputType
    {
        POS_SALE = 10,
        POS_SERVICE = 11,
    }

    /// <summary>
    /// 영수증 양식 항목의 구분(rep_type)
    /// </summary>
    public enum RepType
    {
        receipt,
        person,
        item,
        total,
        ReceiptPointCard,
    }

    /// <summary>
    /// 영수증 양식 항목의 자료 형식(data_type)
    /// </summary>
    public enum RepOption
    {
        Text,
    }

    /// <summary>
    /// 영수증 양식 항목 코드(rcode)
    /// </summary>
    public enum ReceiptType
    {
        SplitLine,
        CardNum,
    }

    /// <summary>
    /// 사용자 설정(GMod.GetUserConfig)의 구분. PosSetUpWindow 설정은 합계기(Totalizer) 구분으로 저장된다.
    /// </summary>
    public enum UserConfigType
    {
        Totalizer = 1,
    }
}
