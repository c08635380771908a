namespace TorreVex
{
    /// <summary>
    /// Members have no explicit values, so reordering changes their numbers.
    /// </summary>
    public enum EmpTotalCode
    {
        /// <summary>
        /// 직원 마스터
        /// </summary>
        EMP_MANGE,

        /// <summary>
        /// 직위 마스터
        /// </summary>
        POSITION_MANAGE,

        /// <summary>
        /// 입사 대상자
        /// </summary>
        HIRE_MANAGE,
    }
}
