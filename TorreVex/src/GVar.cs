using System;
using System.IO;
using MjLib;
using MjLib.DB;

namespace TorreVex
{
    /// <summary>
    /// 프로그램 전역 변수
    /// </summary>
    internal static class GVar
    {
        /// <summary>
        /// 프로그램 버전(YY.MM). 최종 DB 버전명(AppDbPatch 25.10.15)의 연.월
        /// </summary>
        public const string AppVer = "25.10";

        /// <summary>
        /// 설정에 저장하는 암호(로그인 암호, FTP 암호)의 AES128 암호화 키
        /// </summary>
        public const string CRYPT_KEY = "TorreVex!Crypt#1";

        /// <summary>
        /// 판매사 서버(호스트 이름). 설정(RalnetiaUrl)에서 정한다.
        /// </summary>
        public static string RALNETIA_URL = Properties.Settings.Default.RalnetiaUrl;

        /// <summary>
        /// 이 프로그램의 DB 버전 번호(AppDbPatch.LAST_DB_VER_NO)
        /// </summary>
        public static string DbVer = string.Empty;
        /// <summary>
        /// 접속한 DB의 버전 번호(패치 전)
        /// </summary>
        public static string DbCurVer = string.Empty;

        /// <summary>
        /// 접속한 DB
        /// </summary>
        public static Database Db;
        /// <summary>
        /// DB 공통 환경설정(options)
        /// </summary>
        public static DbObject.Options ConfigDB;
        /// <summary>
        /// 이 PC의 환경설정(프로그램 폴더의 ConfigPC.xml)
        /// </summary>
        public static IConfigManager ConfigPC = new PcConfigFile(MyPC.GetMyComputerName(),
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigPC.xml"));

        /// <summary>
        /// 로그인한 사용자의 권한(GMod.CheckSecurityAll이 읽는다)
        /// </summary>
        public static DbObject.AuthorityManager Auth;
        /// <summary>
        /// 로그인한 사용자(GMod.LoadLoginoffice가 채운다)
        /// </summary>
        public static LoginUserInfo LoginUser = new LoginUserInfo();
        /// <summary>
        /// 프로그램 등록 정보
        /// </summary>
        public static DbObject.LicenseInfo License = new DbObject.LicenseInfo();
        /// <summary>
        /// 이 PC의 정보
        /// </summary>
        public static MyPC MyPC = new MyPC();
        /// <summary>
        /// 접속 관리
        /// </summary>
        public static ConnectManager ConnectMng = new ConnectManager();
    }
}
