using System;
using System.Windows;
using MjLib;
using MjLib.DB;

namespace TorreVex
{
    /// <summary>
    /// 접속 관리(GVar.ConnectMng): 로그인 정보 기록과 동시 사용자 수(라이선스) 확인
    /// </summary>
    public class ConnectManager
    {
        /// <summary>
        /// 네트워크 버전을 등록하지 않은 PC가 함께 쓸 수 있는 사용자 수
        /// </summary>
        public const int DEMO_USER_LIMIT = 1;
        /// <summary>
        /// RegManageWindow가 네트워크 버전 등록 때 NetWork에 저장하는 값
        /// </summary>
        private const string NETWORK_REGISTERED = "5917";

        /// <summary>
        /// 로그인한 사용자의 설정(LoginInfo)에 이번 접속의 PC, MAC 주소, 일시를 남긴다.
        /// </summary>
        public void UpdateLoginInfo()
        {
            IConfigManager cfg = GMod.GetUserConfig("LoginInfo");
            cfg.SetValue("최종접속PC", GVar.MyPC.MyComputerName);
            cfg.SetValue("최종접속MAC", GVar.MyPC.MacAddress);
            cfg.SetValue("최종접속일시", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        /// <summary>
        /// 등록된 사용자 수: 네트워크 버전으로 등록(NetWork, ulimit, ulimitsn; RegManageWindow)했으면 ulimit, 아니면 DEMO_USER_LIMIT
        /// </summary>
        private int GetLicenseUserLimit()
        {
            if (GVar.ConfigDB.GetValue("NetWork", "") != NETWORK_REGISTERED) return DEMO_USER_LIMIT;

            int limit = GMod.ConvertToInt(GVar.ConfigDB.GetValue("ulimit", "1"));
            // ulimitsn은 등록할 때 사용자 수로 정한 기준값이다.
            decimal baseKey = 5874900 + Convert.ToDecimal(Math.Pow(10, limit) * limit);
            if (limit < 1 || GVar.ConfigDB.GetValue("ulimitsn", "0") != baseKey.ToString()) return DEMO_USER_LIMIT;

            return limit;
        }

        /// <summary>
        /// 메인 DB에 접속한 사용자 수(나 포함)가 등록된 사용자 수를 넘으면 알리고 false
        /// </summary>
        public bool CheckLicenseUserCount(Window _owner)
        {
            int limit = GetLicenseUserLimit();
            int count = GVar.Db.GetConnectUsersCount((int)Database.DbServerType.Main, true);
            if (count <= limit) return true;

            MsgBox.ShowExclamation(_owner, string.Format("동시 사용자 수({0}명)가 등록된 사용자 수({1}명)를 넘었습니다.\n\n"
                + "다른 PC에서 프로그램을 종료한 뒤 다시 로그인하거나, 네트워크 버전 사용자 수를 등록해 주세요.", count, limit),
                GMod.GetApplicationProductName());
            return false;
        }
    }
}
