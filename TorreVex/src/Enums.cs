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
    /// 영수증 양식 항목의 구분(rep_type). 영수증 인쇄(PosReceiptPrint.Sale/.Misu)가 숫자로 읽는 값과 같다:
    /// 0 항목값, 1 품목 목록, 2 치환(담당자/출력일시/잔액), 3 카드/현금영수증 승인, 4 문구, 5 포인트카드 항목값
    /// </summary>
    public enum RepType
    {
        receipt = 0,
        item = 1,
        total = 2,
        person = 3,
        ReceiptPointCard = 5,
    }

    /// <summary>
    /// 영수증 양식 항목의 자료 형식(data_type)
    /// </summary>
    public enum RepOption
    {
        Text,
    }

    /// <summary>
    /// 영수증 양식 항목 코드(rcode): 0은 구분선, 35는 길면 두 줄로 나누어 찍는 항목(PosReceiptPrint.Sale이 숫자로 읽는 값)
    /// </summary>
    public enum ReceiptType
    {
        SplitLine = 0,
        CardNum = 35,
    }

    /// <summary>
    /// 사용자 설정(GMod.GetUserConfig)의 구분. PosSetUpWindow 설정은 합계기(Totalizer) 구분으로 저장된다.
    /// </summary>
    public enum UserConfigType
    {
        Totalizer = 1,
    }

    /// <summary>
    /// 고객 표시 화면(PosViewWindow)의 광고 그림: 기본 그림 1, 2를 번갈아 보인다
    /// </summary>
    public enum enAdvertType
    {
        Basic,
        Normal,
    }

    /// <summary>
    /// 고객 표시 화면(PosViewWindow.TextSync)의 금액 칸: 총합계, 단골미수금, 미수전잔
    /// </summary>
    public enum enPosViewTotType
    {
        Tot,
        Balance,
        BalnLast,
    }
}
