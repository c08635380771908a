namespace TorreVex
{
    // POS 반품조회 처리방법
    public enum PosFindSlipReturnType
    {
        // 원장 확인불가
        NONE = 0,

        // 영수증 처리취소
        RECV_CANCEL = 1,

        // 전체 마이너스 전표처리
        MINUS_ALL = 2,

        // 묶음, 단품만 마이너스 처리 후 재판매
        RESALE = 3,
    }
}
