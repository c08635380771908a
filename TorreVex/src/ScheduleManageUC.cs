namespace TorreVex
{
    /// <summary>
    /// 일정 관리 화면(권한 항목 ScheduleManageUC). 화면은 첫 커밋에 없고, 일정 등록(ScheduleSaveWindow)이 이 형식의 이름으로
    /// 입력/삭제 권한을 확인한다(Type.GetType("TorreVex.ScheduleManageUC").Name).
    /// </summary>
    internal class ScheduleManageUC
    {
    }
}
