namespace TorreVex.BaseClasses
{
    /// <summary>
    /// Implemented by preference pages; call IsValid before Save.
    /// </summary>
    internal interface IPreferences
    {
        /// <summary>
        /// 현재 화면에서 입력한 상태가 적절한 상태인지 체크
        /// </summary>
        /// <returns>적절하면 true, 아니면 false</returns>
        bool IsValid();

        /// <summary>
        /// 세팅이 변경된 상태인지 체크 (변경된 상태이면 이값을 리턴하여야 한다)
        /// </summary>
        /// <returns></returns>
        bool IsChanged();

        /// <summary>
        /// 사전설정을 DB 에 저장
        /// </summary>
        void Save();

        /// <summary>
        /// CompBaseWindow 의 RefreshSubControlValues 에서 호출되는 함수
        /// DB 의 값을 읽어 사전설정에 대입 한다
        /// </summary>
        void LoadSettings();

    }
}
