using System;

namespace TorreVex.DbObject
{
    /// <summary>
    /// 프로그램 등록 정보(GVar.License). 새로 만든 값은 미등록(체험판)이고,
    /// SetLicenseOptions_MDB가 이 PC와 DB에 저장된 등록 정보로 채운다.
    /// </summary>
    public class LicenseInfo
    {
        /// <summary>
        /// 체험판 사용 기간(일)
        /// </summary>
        public const int DEMO_DAYS = 30;
        /// <summary>
        /// RegManageWindow가 기본버전 제품키를 확인하고 BRegistration에 저장하는 값
        /// </summary>
        private const string BASIC_REGISTERED = "7619";

        public bool IsDemoUser { get; set; } = true;
        public bool IsBarcodeLicensed { get; set; }
        public bool IsPosLicensed { get; set; }
        public bool IsUsbKeyLogin { get; set; }

        /// <summary>
        /// 사용 기한. 체험판은 사용 시작일부터 DEMO_DAYS일
        /// </summary>
        public DateTime ExpirationDate { get; set; } = DateTime.Today.AddDays(DEMO_DAYS);

        /// <summary>
        /// DB 용량 한도(KB). 0이면 한도 없음
        /// </summary>
        public long MaxDbSize { get; set; }
        /// <summary>
        /// 지금 DB 크기(KB)
        /// </summary>
        public long CurDbSize { get; set; }
        /// <summary>
        /// 상품 이미지 저장 한도(KB)
        /// </summary>
        public long MaxImageSize { get; set; }

        /// <summary>
        /// 등록 회원 ID
        /// </summary>
        public string RegisterID { get; set; } = string.Empty;
        /// <summary>
        /// 등록 회사명(본사 지점명)
        /// </summary>
        public string RegisterName { get; set; } = string.Empty;

        /// <summary>
        /// 저장된 등록 정보를 읽는다: 기본버전 등록(이 PC의 Serialnum, BRegistration), 체험 시작일(DB와 이 PC의 UseDay 중 이른 날),
        /// 등록 회원 ID(DB mjmemberid), 회사명(본사 지점), DB 크기
        /// </summary>
        public void SetLicenseOptions_MDB()
        {
            Properties.Settings settings = Properties.Settings.Default;

            // 기본버전 등록: 저장된 제품키가 기본 제품키(LoginWindow.PrevCheck와 RegManageWindow가 확인하는 키)와 같을 때
            IsDemoUser = !(settings.Serialnum != string.Empty && settings.Serialnum == LoginWindow.GetSerialNumber(6786700)
                           && settings.BRegistration == BASIC_REGISTERED);

            if (IsDemoUser)
            {
                DateTime start = DateTime.Today;
                DateTime day;
                // 체험 시작일은 LoginWindow.ChkDemoEnd가 DB와 이 PC에 저장한다.
                if (DateTime.TryParse(GVar.ConfigDB.GetValue("UseDay", ""), out day) && day < start) start = day;
                if (DateTime.TryParse(settings.UseDay, out day) && day < start) start = day;

                ExpirationDate = start.Date.AddDays(DEMO_DAYS);
            }
            else
            {
                ExpirationDate = DateTime.MaxValue.Date;
            }

            RegisterID = GVar.ConfigDB.GetValue("mjmemberid", "");
            RegisterName = GVar.Db.ExecuteScalar("SELECT comp_name FROM office WHERE code = 1", false);
            CurDbSize = (long)GMod.ConvertToDouble(GVar.Db.ExecuteScalar(
                "SELECT IFNULL(SUM(data_length + index_length), 0) DIV 1024 FROM information_schema.TABLES WHERE table_schema = DATABASE()", false));
        }
    }
}
