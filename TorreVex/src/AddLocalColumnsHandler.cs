using System.Data;

namespace TorreVex
{
    /// <summary>
    /// 칼럼을 새로 추가하는 델리게이트
    /// </summary>
    public delegate void AddLocalColumnsHandler(DataTable dtTable);
}
