using System.Data;

namespace TorreVex
{
    /// <summary>
    /// 외부 저장창(OM)에서 저장이 성공하면 호출되는 델리게이트 함수
    /// 콜러가 발주/내발주 인지, 현장/센터 인지
    /// </summary>
    /// <param name="_nRow"></param>
    /// <param name="_iCallerType"></param>
    public delegate void SaveWindowDelegate_OM(DataRow _nRow, int _iCallerType);
}
