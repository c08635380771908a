namespace TorreVex
{
    /// <summary>
    /// 프로그램 구성 상수
    /// </summary>
    public static class AppConfig
    {
        /// <summary>
        /// 보급형(LOCAL)이 붙는 서버: 이 PC
        /// </summary>
        public const string LOCAL_HOST = "localhost";
    }
}
