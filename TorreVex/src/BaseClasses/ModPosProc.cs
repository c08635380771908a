using System;
using MySqlConnector;

namespace TorreVex.BaseClasses
{
    /// <summary>
    /// POS 작업 기록(옵션 POS모니터링수집): 결제 승인 취소 같은 POS 작업 한 건을 pos_proc_log에 남긴다.
    /// Proc_Init가 시작을 적고, Proc_Updatekey가 작업한 자료(입금전표 번호)를, Proc_End가 끝난 시각을 적는다.
    /// 끝난 시각이 비어 있는 기록은 도중에 멈춘 작업이다.
    /// </summary>
    public static class ModPosProc
    {
        /// <summary>
        /// 진행 중인 작업의 기록 번호(없으면 0)
        /// </summary>
        private static int m_iProcNidx = 0;

        /// <param name="_iKey">작업 대상: 매출전표(sale_m.midx) 또는 고객 코드</param>
        /// <param name="_iProcType">작업 구분(2: 결제 승인 취소)</param>
        /// <param name="_iKeyType">_iKey의 구분(0: 매출전표, 1: 고객(미수금 입금))</param>
        public static void Proc_Init(int _iKey, int _iProcType, int _iKeyType)
        {
            string sql = "INSERT INTO pos_proc_log (ocode, user_code, pc_name, proc_type, key_type, mkey, start_time)"
                       + " VALUES (@ocode, @user, @pcname, @proctype, @keytype, @key, NOW())";
            if (GVar.Db.ExecuteNonQuery(sql, new MySqlParameter("@ocode", GVar.LoginUser.OfficeCode), new MySqlParameter("@user", GVar.LoginUser.UserCode),
                                        new MySqlParameter("@pcname", GVar.MyPC.MyComputerName), new MySqlParameter("@proctype", _iProcType),
                                        new MySqlParameter("@keytype", _iKeyType), new MySqlParameter("@key", _iKey)) > 0)
                m_iProcNidx = Convert.ToInt32(GVar.Db.ExecuteScalarObject("SELECT LAST_INSERT_ID()"));
            else
                m_iProcNidx = 0;
        }

        /// <param name="_iSubKey">작업한 자료(입금전표 receive.nidx)</param>
        /// <param name="_iProcType">작업 구분(Proc_Init와 같다)</param>
        public static void Proc_Updatekey(int _iSubKey, int _iProcType)
        {
            GVar.Db.ExecuteNonQuery("UPDATE pos_proc_log SET sub_key = @subkey WHERE nidx = @nidx AND proc_type = @proctype",
                                    new MySqlParameter("@subkey", _iSubKey), new MySqlParameter("@nidx", m_iProcNidx), new MySqlParameter("@proctype", _iProcType));
        }

        public static void Proc_End()
        {
            GVar.Db.ExecuteNonQuery("UPDATE pos_proc_log SET end_time = NOW() WHERE nidx = @nidx", new MySqlParameter("@nidx", m_iProcNidx));
            m_iProcNidx = 0;
        }
    }
}
