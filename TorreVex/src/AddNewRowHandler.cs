using System.Data;

namespace TorreVex
{
    /// <summary>
    /// 새로운 Row를 추가하여 리턴하는 델리게이트
    /// </summary>
    public delegate DataRow AddNewRowHandler(int _insertPos = -1);

}
