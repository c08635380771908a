using System.Data;

namespace TorreVex.BaseClasses
{
    /// <summary>
    /// VAN(카드 승인, 현금영수증 승인) 처리의 마지막 결과: PosVanCommonWindow가 승인이나 취소를 받고 남긴
    /// vanindata 행(m_dbRowVanIn)과 vanoutdata 행(m_dbRowVanOut). 영수증이 새 승인 내역을 찍을 때 읽는다.
    /// </summary>
    public static class ModVan
    {
        public static DataRow m_dbRowVanIn;
        public static DataRow m_dbRowVanOut;
    }
}
