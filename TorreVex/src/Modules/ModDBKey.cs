// Stand-in for the online membership certificate check (the vendor's certificate server cannot be had): it always answers "not certified".
namespace TorreVex.Modules
{
    /// <summary>
    /// 온라인 멤버십 인증(제품코드, 회원ID, 인증키). 인증 서버가 없으므로 언제나 인증되지 않았다고 답한다.
    /// </summary>
    public static class ModDBKey
    {
        /// <summary>
        /// 인증하지 못함. 인증한 회원ID와 인증키를 돌려주지 않는다.
        /// </summary>
        public const int CERT_NOT_CERTIFIED = 0;

        /// <summary>
        /// 회원의 온라인 인증. -1/0 인증 안 됨, 1 인증, 2 사용 불가, 3 인터넷 확인 필요, 4 패치 필요.
        /// 대신하는 이 모듈은 늘 CERT_NOT_CERTIFIED이고, _outMemberId는 받은 회원ID, _outCertKey는 0이다.
        /// </summary>
        public static int CheckOnlineCert(int _appCode, string _memberId, int _certKey, out string _outMemberId, out int _outCertKey)
        {
            _outMemberId = _memberId;
            _outCertKey = 0;

            return CERT_NOT_CERTIFIED;
        }
    }
}
