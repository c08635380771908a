namespace TorreVex
{
    /// <summary>
    /// 로그인한 사용자(GMod.LoadLoginoffice가 채운다)
    /// </summary>
    public class LoginUserInfo
    {
        /// <summary>
        /// 권한 유저 그룹: 총관리자
        /// </summary>
        public const int AUTH_GROUP_ADMIN = 1;
        /// <summary>
        /// 권한 유저 그룹: 지점(본사) 관리자
        /// </summary>
        public const int AUTH_GROUP_OFFICE_ADMIN = 2;

        public int UserCode { get; set; }
        public string UserName { get; set; } = string.Empty;
        public int OfficeCode { get; set; }
        public string OfficeName { get; set; } = string.Empty;
        /// <summary>
        /// employees.auth_group_code (authority_user_group.code)
        /// </summary>
        public int AuthGroupCode { get; set; }

        public bool IsAdmin
        {
            get { return AuthGroupCode == AUTH_GROUP_ADMIN; }
        }

        public bool IsAdminOrOfficeAdmin
        {
            get { return AuthGroupCode == AUTH_GROUP_ADMIN || AuthGroupCode == AUTH_GROUP_OFFICE_ADMIN; }
        }
    }
}
