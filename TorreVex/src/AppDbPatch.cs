/*
 * Brings the shared database schema up to the version number this program expects, or stops when
 * it cannot. CheckDBpatch reads the stored version and picks a path. A matching version passes. A
 * newer database, or a declined prompt, sets one of two static flags and returns false. An older
 * database goes on to DbPatchStart. A db_version_history row with code 'main_' serves as an
 * in-progress marker naming the PC doing the work: it makes other PCs stop, lets the same PC
 * resume, and becomes the final history row once patching ends. DbPatchStart runs the numbered
 * Patch_vN methods in ascending order and records the version after each step through
 * UpdateVerValue.
 */
using System;
using System.Windows;
using System.Data;
using MjLib.DB;
using MjLib;

namespace TorreVex
{
    /// <summary>
    /// CheckDBpatch fills the instance fields m_db, m_myPCName and m_bReTryMode, so it must run
    /// before DbPatchStart, UpdateVerValue or any Patch_vN, since all of them read those fields.
    /// </summary>
    class AppDbPatch
    {
        //============================================
        // DB VERSION 조회를 위한 내부 상수
        //============================================
        private const string DB_DEFAULT_EMPTY = "''";   // 디폴트는 NOT NULL 값이다
        private const string DB_TYPE_TINYINT = "TINYINT";
        private const string DB_TYPE_TINYINT1 = "TINYINT(1)";

        /// <summary>
        /// Set to true only when the database is newer than LAST_DB_VER_NO and the user answers
        /// Yes; nothing in this class sets it back to false.
        /// </summary>
        public static bool IsAppUpgrading = false;  // DB버젼이 낮아서 업데이트 중이니까 대리부 프로그램 사용불가. 끝나면 사용 가능해짐
        /// <summary>
        /// Set to true when the user does not confirm the pre-download dialog in CheckDBpatch or
        /// the connected-users dialog in DbPatchStart; like IsAppUpgrading, it is never cleared
        /// here.
        /// </summary>
        public static bool IsPreAppUpgrading = false;   // 한 세션이라도 기존 방식으로 열려있으면 대기부 프로그램도 사용불가

        /// <summary>
        /// Target schema version; it must equal the highest Patch_vN number. DbPatchStart keys its
        /// last step to this constant, it is written into the 'main_' marker row, and CheckDBpatch
        /// compares it with db_version.ver.
        /// </summary>
        public const int LAST_DB_VER_NO = 13;                // ★★★ 최종 DB 버젼 번호(누적 증가)
        /// <summary>
        /// Readable name paired with LAST_DB_VER_NO; it is stored as ver_name in the 'main_' marker
        /// row and shown in the version messages.
        /// </summary>
        private const string LAST_DB_VER_NAME = "25.10.15"; // ★★★ 최종 DB 버젼명

        /// <summary>
        /// Connection used for every schema change and version write; assigned at the start of
        /// CheckDBpatch.
        /// </summary>
        private Database m_db = null;
        /// <summary>
        /// This PC's name, cut to at most 50 characters; it is written as worker_pc_name in the
        /// marker row and later compared with that column to tell whose patch is in progress.
        /// </summary>
        private string m_myPCName = null;
        /// <summary>
        /// True when the marker row already names this PC, so an earlier run on this PC stopped
        /// mid-patch; DbPatchStart then skips inserting a second marker row.
        /// </summary>
        private bool m_bReTryMode = false;


        /// <summary>
        /// DB를 최신 버젼으로 PATCH한다
        /// </summary>
        public bool CheckDBpatch(Database _db)
        {
            string sql;
            int iCurVer = 0;
            string sCurVerName = string.Empty;

            bool bRestart = false;

            // 처음 설정
            GVar.DbVer = ((int)LAST_DB_VER_NO).ToString();

            // The connection and PC name are kept on the instance so DbPatchStart, UpdateVerValue
            // and the patch methods can reach them without parameters.
            m_db = _db;
            m_myPCName = MjLib.MyPC.GetMyComputerName();    // PC명
            // The same truncated value is both written into worker_pc_name and compared with it,
            // so a name longer than 50 characters still matches itself on a later start.
            if (m_myPCName.Length > 50)
            {
                // DB field까지
                m_myPCName = m_myPCName.Substring(0, 50);
            }

            // DBMS 버젼번호 습득
            sql = "SELECT a.ver, b.ver_name FROM db_version a LEFT JOIN db_version_history b ON a.code = b.code AND a.ver = b.ver WHERE a.code='main'";
            // The LEFT JOIN pairs the current version with the history row of the same code and
            // number; ver_name comes back as DBNull when no such history row exists, which the
            // next lines turn into a placeholder.
            DataRow row = m_db.GetDataRow(sql);
            // With no 'main' row in db_version there is nothing to compare, so the method reports
            // and returns false without setting either static flag.
            if (row == null)
            {
                MessageBox.Show(Properties.Resources.Str06668);
                return false;
            }
            // The unboxing cast needs the ver column to come back as an Int32; any other boxed
            // type throws InvalidCastException here.
            iCurVer = (int)row["ver"];
            sCurVerName = (row["ver_name"] == DBNull.Value ? "(UNKNOWN)" : row["ver_name"].ToString());
            // Both the target (GVar.DbVer) and the stored version (GVar.DbCurVer) are published
            // before any branching, so they are set even when the method returns early.
            GVar.DbCurVer = iCurVer.ToString();

            // This check runs before the version branches, so the add-on window opens for any
            // mismatch, older or newer, whenever GMod.IsRalnetiaOffice returns true.
            if (iCurVer != LAST_DB_VER_NO && GMod.IsRalnetiaOffice() )
            {
                (new AddonRegisterWindow { WindowStartupLocation = WindowStartupLocation.CenterScreen }).ShowDialog();
            }

            // 버전이 맞으면 종료
            if (iCurVer == LAST_DB_VER_NO) return true;


            // CASE 1. MCS버젼이 낮아서 [이 버젼으로 DB패치 불가]
            // 다른 지점에서 DB를 업데이트 하고, MCS 버젼이 낮아서 DB패치가 불가한 경우
            if (iCurVer > LAST_DB_VER_NO)
            {
                // The database is ahead of this program and cannot be patched from here. The
                // method returns false whatever the answer; Yes only also raises IsAppUpgrading.
                // Example: stored 14 with LAST_DB_VER_NO 13 lands here.
                if (MsgBox.ShowYesNo(Properties.Resources.Str06680 + "\n"
                        + Properties.Resources.Str06673 + "\n\n"
                        + string.Format(Properties.Resources.Str06679 + "\n", sCurVerName, iCurVer) // {0} 버전 (ver.{1}) 으로 DB 구조변경
                        + string.Format(Properties.Resources.Str06674 + "\n\n", LAST_DB_VER_NAME, LAST_DB_VER_NO) // {0} 버전 (ver.{1})으로의 DB 구조변경 후 프로그램 호환성을 보장합니다.
                        + Properties.Resources.Str06670, Properties.Resources.Str06669) == MessageBoxResult.Yes)
                {
                    IsAppUpgrading = true;  // 대기부 전환
                }

                return false;
            }


            // CASE 2. 사전 다운로드 중
            // ABnormal 이나 PRE 인데 업그레이드가 안되었으면 사전다운로드
            var msg = string.Empty;
            // From here on the stored version is lower than the target. The format arguments go in
            // the order current name, current number, target name, target number.
            msg += string.Format(Properties.Resources.Str08036, sCurVerName, iCurVer, LAST_DB_VER_NAME, LAST_DB_VER_NO);
            // ShowDialog returns a nullable bool. Only an explicit true continues; a closed window
            // (null) or false raises IsPreAppUpgrading and stops before any schema change.
            var res = new DbUpdateCurDialog((int)DbUpdateCurDialog.ReasonType.Patch_Predownload) { m_sMsg = msg, WindowStartupLocation = WindowStartupLocation.CenterScreen }.ShowDialog();
            if (res == null || res == false)
            {
                // 현재의 DB버젼보다 높은 버젼으로 PATCH하려고 할 때...
                IsPreAppUpgrading = true;   // 대기부 전환
                return false;
            }

            // CASE 3. 정상 업데이트중
            // CASE 4. 업데이트 중 오류나서 사전다운로드 중
            string workerPC = m_db.ExecuteScalar("SELECT worker_pc_name FROM db_version_history WHERE code='main_'", false);
            // The 'main_' row is the marker DbPatchStart inserts. If its worker name equals ours,
            // this PC started a patch that never reached the final rename, so work resumes in
            // retry mode and reuses the existing marker.
            if (workerPC == m_myPCName)
            {
                {
                    MessageBox.Show("[DB업데이트] 중 비정상적으로 종료되었습니다.");
                    // Read by DbPatchStart to skip the marker insert; the existing row is kept and
                    // renamed to 'main' once patching succeeds.
                    m_bReTryMode = true;
                    m_db.MsgLogWrite("[DB PATCH ERR] 비정상 종료후 재시도!");
                }
            }
            else if (workerPC != string.Empty)
            {
                // The marker names a different PC, meaning a patch is running elsewhere, so this
                // program returns false without touching the schema.
                MessageBox.Show(string.Format(Properties.Resources.Str07017, workerPC));
                return false;
            }
            else
            {
                // worker_pc_name==""
                // 다른 PC에서 패치 후 커밋된 상태 --> 지금PC에서 패치 스킵. 패치완료 플래그만 세팅

                sql = "SELECT ver FROM db_version WHERE code='main'";
                // An empty worker name is taken to mean no patch is in progress. The version is
                // read again because another PC may have finished since the first query; if it now
                // equals the target, nothing is left to do. Otherwise patching starts from iCurVer
                // as read at the beginning.
                if (LAST_DB_VER_NO.ToString() == m_db.ExecuteScalar(sql, false))
                {
                    return true;    // 버전같으니까 리턴
                }
            }


            // DB 구조를 최신버젼으로 PATCH수행
            if (DbPatchStart(iCurVer) == false) return false;

            // 작업중 표시(main_)를 main으로 변경
            sql = "UPDATE db_version_history SET code = 'main' WHERE code = 'main_'";
            // If DbPatchStart fails, the method returns before this rename, so the marker keeps
            // this PC's name and the next start on this PC enters retry mode. After success, the
            // rename turns the marker into the 'main' history row for LAST_DB_VER_NO, which the
            // startup query joins on.
            m_db.ExecuteNonQuery(sql);

            if (bRestart)
            {
                MessageBox.Show("프로그램이 종료됩니다. 재시작 해주세요.");
            }

            return true;
        }

        /// <summary>
        /// [DB버젼] 버전번호 갱신
        /// </summary>
        private bool UpdateVerValue(int _verValue)
        {
            string sql;

            // 1. db_version 갱신
            sql = "UPDATE db_version SET ver = " + _verValue.ToString() + " WHERE code = 'main'";
            // The number goes into the SQL as an int. db_version.ver advances after every patch
            // step, so a later retry starts from the first step that was not recorded.
            m_db.ExecuteNonQuery(sql);

            // 2. db_version_history에 적용
            if(_verValue < LAST_DB_VER_NO)
            {
                // Intermediate versions get their own 'main' history row with a fixed placeholder
                // name. The final version is skipped here because its row is the 'main_' marker
                // that CheckDBpatch renames. Example: patching from 11 inserts a history row for
                // 12 only, while 13 only updates db_version.
                sql = string.Format("INSERT INTO db_version_history (code, ver, ver_name, worker_pc_name, data_created) VALUES ('{0}', {1}, '{2}', '{3}', {4})",
                    "main", _verValue, "00.00.00", m_db.AddSlashes(m_myPCName), "NOW()");
                m_db.ExecuteNonQuery(sql);
            }

            return true;
        }

        /// <summary>
        /// DBMS를 최신버전으로 PATCH한다
        /// </summary>
        private bool DbPatchStart(int _curVer)
        {
            string verName = string.Empty;
            string sql = string.Empty;

            int mainUserCount = 0;

            // Loops until at most one connection to the main server is counted or the user gives
            // up. Each confirmation of the dialog counts again, so other sessions can be closed
            // before confirming. Example: count 3, confirm, count 1, break. The count is taken
            // through GVar.Db, not m_db.
            while (true)
            {
                // 개발 계정은 패스
                if (GVar.Db.DbUser == "devuser") break;

                // 메인 DB에 접속한 사람 수 조회
                mainUserCount = GVar.Db.GetConnectUsersCount((int)Database.DbServerType.Main, true);

                // 사용자가 2명 (나를 포함하여 2명) 이상일 때
                if (mainUserCount > 1)
                {
                    // 원래 로직에서는, 내가 Update Start시점에서 로그인을 변경했을 수 있으니, 로그인한 세션의 갯수에 대해 비교를 하는데,
                    // 지금은 업데이트가 완료되기 전까지 도메인 요청을 받지 않으니, 이 부분은 제외해도 된다고 생각한다.
                    verName = string.Empty;
                    // verName is reused here only as the message text that carries the connection
                    // count.
                    verName += string.Format(Properties.Resources.Str08037, mainUserCount);
                    var _res = new DbUpdateCurDialog((int)DbUpdateCurDialog.ReasonType.Patch_Connected) { m_sMsg = verName, WindowStartupLocation = WindowStartupLocation.CenterScreen }.ShowDialog();
                    // Null (window closed) or false ends the patch before the marker or any schema
                    // change is written and raises IsPreAppUpgrading; only true loops back to
                    // count again.
                    if (_res == null || (bool)_res == false)
                    {
                        IsPreAppUpgrading = true;   // 대기부 전환
                        return false;
                    }
                }
                else
                {
                    break;
                }
            }

            // 재시도 중이면 작업중 표시가 이미 있음
            if (m_bReTryMode == false)
            {
                // db_version_history에 적용
                sql = string.Format("INSERT INTO db_version_history (code, ver, ver_name, worker_pc_name, data_created) VALUES ('{0}', {1}, '{2}', '{3}', {4})", "main_", LAST_DB_VER_NO, LAST_DB_VER_NAME, m_db.AddSlashes(m_myPCName), "NOW()");
                // The marker is written before any schema change, so other PCs see this PC's name
                // in worker_pc_name and stop. It carries the target number and name. Zero affected
                // rows aborts the patch with db_version untouched.
                if (m_db.ExecuteNonQuery(sql) <= 0)
                {
                    MessageBox.Show(Properties.Resources.Str06672);
                    return false;
                }
            }

            // Each step runs only when the starting version is below its number, in ascending
            // order. A false from the patch or from UpdateVerValue stops the chain, leaving
            // db_version at the last completed step. Example: starting at 9 runs v10, v11, v12,
            // then v13.
            if (_curVer < 2) { if (Patch_v2() == false || UpdateVerValue(2) == false) return false; }
            if (_curVer < 3) { if (Patch_v3() == false || UpdateVerValue(3) == false) return false; }
            if (_curVer < 4) { if (Patch_v4() == false || UpdateVerValue(4) == false) return false; }
            if (_curVer < 5) { if (Patch_v5() == false || UpdateVerValue(5) == false) return false; }
            if (_curVer < 6) { if (Patch_v6() == false || UpdateVerValue(6) == false) return false; }
            if (_curVer < 7) { if (Patch_v7() == false || UpdateVerValue(7) == false) return false; }
            if (_curVer < 8) { if (Patch_v8() == false || UpdateVerValue(8) == false) return false; }
            if (_curVer < 9) { if (Patch_v9() == false || UpdateVerValue(9) == false) return false; }
            if (_curVer < 10) { if (Patch_v10() == false || UpdateVerValue(10) == false) return false; }
            if (_curVer < 11) { if (Patch_v11() == false || UpdateVerValue(11) == false) return false; }
            if (_curVer < 12) { if (Patch_v12() == false || UpdateVerValue(12) == false) return false; }

            // 최종버젼
            if (_curVer < LAST_DB_VER_NO)
            {
                // This block is keyed to LAST_DB_VER_NO but calls Patch_v13, so the constant and
                // the call must stay in step; with the constant at 13, every starting version from
                // 0 through 12 reaches this call.
                if (Patch_v13() == false || UpdateVerValue(LAST_DB_VER_NO) == false) return false;
            }

            return true;
        }

        //################################################################################################################
        // V.2 버젼 수정
        //################################################################################################################
        private bool Patch_v2()
        {
            string sql = string.Empty;

            // 예약테이블에 스케쥴 번호 항목 추가
            sql = " ALTER TABLE `reservation`";
            sql += " ADD COLUMN `schedules_nidx` INT(11) NOT NULL DEFAULT '0' COMMENT '스케쥴일련번호'";
            // Every existing reservation gets 0 in the new column through its default.
            m_db.ExecuteNonQuery(sql);

            // 입금전표 사용가능일자에 다음날을 넣기위해 필드 형식수정
            sql = " ALTER TABLE `receive`";
            // CHANGE COLUMN with the same name only redefines usedate as a DATE with a fixed
            // default for rows inserted without it.
            sql += " CHANGE COLUMN `usedate` `usedate` DATE NOT NULL DEFAULT '1900-01-01' COMMENT '사용가능일자'";
            m_db.ExecuteNonQuery(sql);

            // 상품현황 테이블 : 대량으로 초기 값 집어넣을 때 이상한값 들어가서 2로 되지 않도록 Default를 설정해준다.
            sql = " ALTER TABLE `product_status`";
            // The type stays the same; the added default 0 gives bulk inserts that omit
            // rent_status the value 0.
            sql += " CHANGE COLUMN `rent_status` `rent_status` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '대여 상태(0:매장내 보유, 1:대여 중, 2:매출처리)'";
            m_db.ExecuteNonQuery(sql);

            // 여기부터 권한 설정
            {
                // authority_category, authority_user_group and authority_item are created before
                // authority_set, whose foreign keys reference authority_item.code and
                // authority_user_group.code; in the other order that CREATE would fail.
                sql = "CREATE TABLE `authority_category` (";
                sql += "  `code`         INT         NOT NULL COMMENT '코드',";
                sql += "  `name`         VARCHAR(50) NOT NULL DEFAULT '' COMMENT '분류명',";
                sql += "  PRIMARY KEY (`code`)";
                sql += ") ENGINE=InnoDB CHARSET=utf8 COMMENT='권한 분류'";
                m_db.ExecuteNonQuery(sql);
                // These category codes are what authority_item rows carry in auth_cate_code; the
                // seeded items use 0, 10, 20, 30 and 40.
                m_db.ExecuteNonQuery("INSERT INTO `authority_category` (`code`, `name`) VALUES (0, '시스템 전체')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_category` (`code`, `name`) VALUES (10, '기초 관리')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_category` (`code`, `name`) VALUES (20, '자료 관리')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_category` (`code`, `name`) VALUES (30, '현황 관리')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_category` (`code`, `name`) VALUES (40, '보조 관리')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_category` (`code`, `name`) VALUES (90, '기타')");

                sql = "CREATE TABLE `authority_user_group` (";
                sql += "  `code` INT(11) NOT NULL COMMENT '코드',";
                sql += "  `name`         VARCHAR(100) NOT NULL DEFAULT '' COMMENT '권한그룹명',";
                sql += "  `remarks`         VARCHAR(100) NOT NULL DEFAULT '' COMMENT '비고',";
                sql += "  `data_created` DATETIME   NOT NULL             COMMENT '자료등록일시',";
                sql += "  `data_creator` INT        NOT NULL DEFAULT '0' COMMENT '자료등록자',";
                sql += "  `data_updated` TIMESTAMP  NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
                sql += "  `data_updater` INT        NOT NULL DEFAULT '0' COMMENT '자료수정자',";
                sql += "  PRIMARY KEY (`code`)";
                sql += ") ENGINE=InnoDB CHARSET=utf8 COMMENT='권한 유저 그룹'";
                m_db.ExecuteNonQuery(sql);
                // Only code, name and data_created are given; the creator, updater and timestamp
                // columns take their defaults.
                m_db.ExecuteNonQuery("INSERT INTO `authority_user_group` (`code`, `name`, `data_created`) VALUES (0, '(미지정)', NOW())");
                m_db.ExecuteNonQuery("INSERT INTO `authority_user_group` (`code`, `name`, `data_created`) VALUES (1, '총관리자', NOW())");
                m_db.ExecuteNonQuery("INSERT INTO `authority_user_group` (`code`, `name`, `data_created`) VALUES (2, '지점 관리자', NOW())");
                m_db.ExecuteNonQuery("INSERT INTO `authority_user_group` (`code`, `name`, `data_created`) VALUES (3, '일반 사용자', NOW())");

                sql = "CREATE TABLE `authority_item` (";
                sql += "  `code`         VARCHAR(50) NOT NULL DEFAULT '' COMMENT '코드',";
                sql += "  `name`         VARCHAR(100) NOT NULL DEFAULT '' COMMENT '권한그룹명',";
                sql += "  `auth_cate_code`  INT(11)      NOT NULL             COMMENT '권한 분류 코드',";
                sql += "  `view_auth_able`  TINYINT(1)   NOT NULL DEFAULT '0' COMMENT '조회 권한 가능',";
                sql += "  `input_auth_able` TINYINT(1)   NOT NULL DEFAULT '0' COMMENT '입력(등록) 권한 가능',";
                sql += "  `edit_auth_able`  TINYINT(1)   NOT NULL DEFAULT '0' COMMENT '수정 권한 가능',";
                sql += "  `del_auth_able`   TINYINT(1)   NOT NULL DEFAULT '0' COMMENT '삭제 권한 가능',";
                sql += "  `use_pda`         TINYINT(1)   NOT NULL DEFAULT '0' COMMENT 'PDA 사용',";
                sql += "  `use_android`     TINYINT(1)   NOT NULL DEFAULT '0' COMMENT '안드로이드 사용',";
                sql += "  `remarks`         VARCHAR(100) NOT NULL DEFAULT ''  COMMENT '비고',";
                sql += "  `data_created`    DATETIME     NOT NULL             COMMENT '자료등록일시',";
                sql += "  PRIMARY KEY (`code`)";
                sql += ") ENGINE=InnoDB CHARSET=utf8 COMMENT='권한 항목'";
                m_db.ExecuteNonQuery(sql);
                // Each item code is the value authority_set rows point to. The four leading flags
                // say which of view, input, edit and delete can be granted for that item; for
                // example 'ProductCategoryManageWindow' allows view, input and delete but not
                // edit.
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 0, 0, 0, NOW(), 0, '(GV)ExcelExp', '엑셀 내보내기')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 1, 1, 1, NOW(), 10, 'CustomersManageUC', '고객 등록 관리')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 0, 0, 0, NOW(), 10, 'CustomersImportUC', '거래처 엑셀 가져오기')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 1, 1, 1, NOW(), 10, 'CustomersGradeManageWindow', '고객등급 등록 관리')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 1, 1, 1, NOW(), 10, 'OfficeManageUC', '지점 등록 관리')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 1, 1, 1, NOW(), 10, 'EmployeesManageUC', '직원 등록 관리')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 1, 1, 1, NOW(), 10, 'ProductManageUC', '상품 등록 관리')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 1, 1, 1, NOW(), 10, 'FeesManageUC', '요금 등록 관리')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 1, 0, 1, NOW(), 10, 'ProductCategoryManageWindow', '상품 분류 관리')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 1, 0, 1, NOW(), 10, 'OptionsWindow_DB', '환경설정(공통)')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 1, 0, 1, NOW(), 10, 'OptionsWindow_PC', '환경설정(PC별)')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 0, 0, 0, NOW(), 10, 'BarCodePrintManageUC', '바코드 인쇄')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 1, 1, 1, NOW(), 20, 'RentManageUC', '대여 관리')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 1, 1, 1, NOW(), 20, 'RentPosWindow', '(POS)대여 관리')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 1, 1, 1, NOW(), 20, 'SaleManageUC', '매출 등록 관리')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 1, 1, 1, NOW(), 20, 'PointManageUC', '선불금 등록 관리')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 0, 1, 0, NOW(), 20, 'FeeBatchManageUC', '대여료 일괄변경')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 0, 0, 0, NOW(), 30, 'NoReturnProductReportWindow', '미반납상품 현황')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 0, 0, 0, NOW(), 30, 'RentNumReportWindow', '대여횟수 현황')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 0, 0, 1, NOW(), 30, 'ReservationManageUC', '예약 현황')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 0, 0, 0, NOW(), 30, 'ExtendsReportWindow', '연장 현황')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 0, 0, 0, NOW(), 30, 'RentDetailReportWindow', '대여상세 현황')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 0, 0, 0, NOW(), 30, 'RentTotalReportWindow', '대여집계 현황')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 0, 0, 0, NOW(), 30, 'ReceiveReportWindow', '입금 현황')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 0, 0, 0, NOW(), 30, 'CashBookSaveUC', '현금출납장')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 1, 1, 1, NOW(), 40, 'ScheduleManageUC', '스케쥴 관리')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 0, 0, 0, NOW(), 40, 'SmsSendWindow', '문자전송')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 0, 0, 0, NOW(), 40, 'DataRepairWindow', '데이터 점검복구')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 0, 0, 0, NOW(), 40, 'DataClearWindow', '작업전표 초기화')");
                m_db.ExecuteNonQuery("INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `data_created`, `auth_cate_code`, `code`, `name`) VALUES (1, 0, 0, 0, NOW(), 40, 'DataBackUpWindow', '데이터 백업')");

                //그룹별 권한 설정 테이블
                sql = "DROP TABLE IF EXISTS `authority_set`";
                // Dropping first lets the CREATE below succeed even when an authority_set table
                // already exists; any rows it held are discarded.
                m_db.ExecuteNonQuery(sql);
                sql = "CREATE TABLE `authority_set` (";
                sql += "  `auth_group_code`  INT         NOT NULL             COMMENT '권한 유저 그룹 코드',";
                sql += "  `auth_item_code`   VARCHAR(50) NOT NULL             COMMENT '권한 항목 코드',";
                sql += "  `view_auth_allow`  TINYINT(1)  NOT NULL DEFAULT '0' COMMENT '조회 권한 허용',";
                sql += "  `input_auth_allow` TINYINT(1)  NOT NULL DEFAULT '0' COMMENT '입력(등록) 권한 허용',";
                sql += "  `edit_auth_allow`  TINYINT(1)  NOT NULL DEFAULT '0' COMMENT '수정 권한 허용',";
                sql += "  `del_auth_allow`   TINYINT(1)  NOT NULL DEFAULT '0' COMMENT '삭제 권한 허용',";
                sql += "  `data_created`     DATETIME    NOT NULL             COMMENT '자료등록일시',";
                sql += "  `data_creator`     INT         NOT NULL DEFAULT '0' COMMENT '자료등록자',";
                sql += "  `data_updated`     TIMESTAMP   NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
                sql += "  `data_updater`     INT         NOT NULL DEFAULT '0' COMMENT '자료수정자',";
                // The composite key allows one row per group and item, so a grant cannot be stored
                // twice; the table starts with no rows.
                sql += "  PRIMARY KEY (`auth_group_code`, `auth_item_code`),";
                sql += "  INDEX `fk_authority_set__auth_item_code` (`auth_item_code`),";
                sql += "  CONSTRAINT `fk_authority_set__auth_item_code` FOREIGN KEY (`auth_item_code`) REFERENCES `authority_item` (`code`) ON UPDATE CASCADE,";
                sql += "  CONSTRAINT `fk_authority_set__auth_group_code` FOREIGN KEY (`auth_group_code`) REFERENCES `authority_user_group` (`code`) ON UPDATE CASCADE";
                sql += ") ENGINE=InnoDB CHARSET=utf8 COMMENT='권한 설정'";
                m_db.ExecuteNonQuery(sql);
            }

            return true;
        }

        //##############################################################################################################
        // V.3 버젼 수정
        //##############################################################################################################
        private bool Patch_v3()
        {
            string sql = string.Empty;

            // 입금테이블 수정(확장성 문제)
            sql = " ALTER TABLE `receive`";
            // The seventeen payment columns are added in one ALTER; every clause but the last ends
            // with a comma, which must be kept when a clause is added or moved.
            sql += " ADD COLUMN `dealtype` TINYINT(4) NOT NULL COMMENT '결제방법[CAT:6]{0:현금, 1:카드, 2:통장, 3:어음, 4:상계}',";
            sql += " ADD COLUMN `fee` DOUBLE NOT NULL DEFAULT '0' COMMENT '카드수수료, 송금수수료등',";
            sql += " ADD COLUMN `changemoney` DOUBLE NOT NULL DEFAULT '0' COMMENT '거스름돈',";
            sql += " ADD COLUMN `subcode` VARCHAR(30) NOT NULL DEFAULT '' COMMENT '어음번호코드, 계좌코드, 신용카드코드등' COLLATE 'utf8_general_ci',";
            sql += " ADD COLUMN `submemo` VARCHAR(30) NOT NULL DEFAULT '' COMMENT '(내부용)신용카드명등의 결제정보를 저장' COLLATE 'utf8_general_ci',";
            sql += " ADD COLUMN `billnote_code` VARCHAR(30) NULL DEFAULT NULL COMMENT '어음번호' COLLATE 'utf8_general_ci',";
            sql += " ADD COLUMN `card_code` INT(11) NULL DEFAULT NULL COMMENT '법인카드(신용카드)코드',";
            sql += " ADD COLUMN `bankbook_code` INT(11) NULL DEFAULT NULL COMMENT '계좌코드',";
            sql += " ADD COLUMN `expiredate` DATE NULL DEFAULT NULL COMMENT '만기일자(카드일 경우 결제일)',";
            sql += " ADD COLUMN `cancel_flag` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '0:결제완료, 1:결제취소 From, 2:결제취소 To, 3:0원입금에 대한 결제취소',";
            sql += " ADD COLUMN `accountbook_code` INT(11) NULL DEFAULT NULL COMMENT '회계전표코드',";
            sql += " ADD COLUMN `ret_pair_nidx` INT(11) NOT NULL DEFAULT '0' COMMENT 'POS반품건 코드',";
            sql += " ADD COLUMN `approvaltype` TINYINT(4) NOT NULL DEFAULT '0' COMMENT 'POS승인구분{0:기본, 1:지출증빙, 2:소득공제, 3:자진발급, 4:신용승인...}',";
            sql += " ADD COLUMN `pos_close_key` INT(11) NOT NULL DEFAULT '0' COMMENT 'POS마감키값',";
            sql += " ADD COLUMN `complexnum` VARCHAR(30) NOT NULL DEFAULT '' COMMENT '복합결재번호:총12자 = 일자(6)-순번(4)-유저코드(2)' COLLATE 'utf8_general_ci',";
            sql += " ADD COLUMN `dealnum_recv` VARCHAR(30) NULL DEFAULT NULL COMMENT '입출금 명세서 번호' COLLATE 'utf8_general_ci',";
            sql += " ADD COLUMN `bf_recvbl_back` DOUBLE NOT NULL DEFAULT '-1' COMMENT 'POS입금시 전미수'";
            m_db.ExecuteNonQuery(sql);

            // 어음 테이블 생성
            sql = "CREATE TABLE `billnote` ( `code` VARCHAR(30) NOT NULL COMMENT '어음번호' COLLATE 'utf8_general_ci', `ocode` INT(11) NOT NULL DEFAULT '1' COMMENT '지점코드', `billpart` TINYINT(4) NOT NULL DEFAULT '1' COMMENT '어음구분[CAT:12]{0:지급어음, 1:받을어음}', `billtype` TINYINT(4) NOT NULL DEFAULT '1' COMMENT '어음종류[CAT:13]{1:어음, 2:당좌, 3:가계, 4:전자}', `bankcode` CHAR(3) NOT NULL COMMENT '지급은행코드' COLLATE 'utf8_general_ci', `amount` DOUBLE NOT NULL DEFAULT '0' COMMENT '액면가', `publisher` VARCHAR(30) NOT NULL DEFAULT '' COMMENT '발행인' COLLATE 'utf8_general_ci', `issuedate` DATE NOT NULL COMMENT '발행일자', `expiredate` DATE NOT NULL COMMENT '만기일자',";
            sql += "\t`backsign` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '배서인' COLLATE 'utf8_general_ci',";
            sql += " `ccode` INT(11) NOT NULL COMMENT '수령업체코드', `dealdate` DATE NOT NULL COMMENT '수령일자', `hidden` TINYINT(1) NOT NULL DEFAULT '0' COMMENT '자료종결', `remarks` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '비고' COLLATE 'utf8_general_ci', `billstat` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '어음상태[CAT:14]{0:보관, 1:만기, 2:배서, 3:할인, 4:부도}', `ccode2` INT(11) NULL DEFAULT NULL COMMENT '배서업체코드', `outdate` DATE NULL DEFAULT NULL COMMENT '처리일자', `outamount` DOUBLE NOT NULL DEFAULT '0' COMMENT '처리금액(만기,할인,배서금액)', `outbigo` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '처리메모' COLLATE 'utf8_general_ci', `data_created` DATETIME NOT NULL COMMENT '자료등록일시', `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자', `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시', `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            // billnote needs bank, customers and office to exist already. Deleting a customer
            // cascades to bills naming it in ccode or ccode2, while deleting a bank or office that
            // bills reference is restricted.
            sql += "   PRIMARY KEY(`code`),";
            sql += "   INDEX `fk_billnote__ocode` (`ocode`),";
            sql += "   INDEX `fk_billnote__bankcode` (`bankcode`),";
            sql += "   INDEX `fk_billnote__ccode` (`ccode`),";
            sql += "   INDEX `fk_billnote__ccode2` (`ccode2`),";
            sql += "   CONSTRAINT `fk_billnote__bankcode` FOREIGN KEY (`bankcode`) REFERENCES `bank` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            sql += "   CONSTRAINT `fk_billnote__ccode` FOREIGN KEY (`ccode`) REFERENCES `customers` (`code`) ON UPDATE CASCADE ON DELETE CASCADE,";
            sql += "   CONSTRAINT `fk_billnote__ccode2` FOREIGN KEY (`ccode2`) REFERENCES `customers` (`code`) ON UPDATE CASCADE ON DELETE CASCADE,";
            sql += "   CONSTRAINT `fk_billnote__ocode` FOREIGN KEY (`ocode`) REFERENCES `office` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT ";
            sql += " ) COMMENT = '어음' COLLATE = 'utf8_general_ci' ENGINE = InnoDB";
            m_db.ExecuteNonQuery(sql);

            // 기초어음(입력중어음) 테이블 생성
            sql = "CREATE TABLE `billnote_begin` ( `code` VARCHAR(30) NOT NULL COMMENT '어음번호' COLLATE 'utf8_general_ci',";
            // billnote_begin's key is also a foreign key to billnote.code, so billnote must be
            // created first and each row here must name an existing bill.
            sql += "   PRIMARY KEY(`code`) USING BTREE,";
            sql += "   CONSTRAINT `fk_billnote_begin__code` FOREIGN KEY(`code`) REFERENCES `billnote` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT";
            sql += ")";
            sql += "COMMENT = '기초어음'";
            sql += "COLLATE = 'utf8_general_ci'";
            sql += "ENGINE = InnoDB";
            m_db.ExecuteNonQuery(sql);

            // 문자발송안함{0:발송함,1:안함} 필드 추가
            sql = " ALTER TABLE `customers` ADD COLUMN `smsnonuse` TINYINT(1) NOT NULL DEFAULT '0' COMMENT '문자발송안함 {0:발송함,1:안함}'";
            // Existing customers get 0 through the default, which the column comment reads as
            // messages being sent.
            m_db.ExecuteNonQuery(sql);

            // 입금테이블 수정로그
            sql = "CREATE TABLE `receive_log` ( `logno` INT(11) NOT NULL AUTO_INCREMENT COMMENT '로그일련번호', `part` TINYINT(4) NOT NULL COMMENT '로그구분{0:수정전, 1:수정후, 2:삭제}', `code` INT(11) NOT NULL COMMENT '입금전표 코드', `ocode` INT(11) NOT NULL DEFAULT '1' COMMENT '지점코드', `dealdate` DATE NOT NULL COMMENT '거래일자', `ccode` INT(11) NOT NULL COMMENT '업체코드', `dealtype` TINYINT(4) NOT NULL COMMENT '결제방법[CAT:6]{0:미정, 1:현금, 2:어음...5:카드, 6:통장...}', `amount` DOUBLE NOT NULL DEFAULT '0' COMMENT '결제금액', `dc` DOUBLE NOT NULL DEFAULT '0' COMMENT '할인액', `total` DOUBLE NOT NULL DEFAULT '0' COMMENT '합계금액', `fee` DOUBLE NOT NULL DEFAULT '0' COMMENT '카드수수료, 송금수수료등', `savepoint` DOUBLE NOT NULL DEFAULT '0' COMMENT '적립 포인트', `usepoint` DOUBLE NOT NULL DEFAULT '0' COMMENT '사용 포인트', `subcode` VARCHAR(30) NOT NULL DEFAULT '' COMMENT '어음번호코드, 계좌코드, 신용카드코드등' COLLATE 'utf8_general_ci', `submemo` VARCHAR(30) NOT NULL DEFAULT '' COMMENT '(내부용)신용카드명등의 결제정보를 저장' COLLATE 'utf8_general_ci', `billnote_code` VARCHAR(30) NULL DEFAULT NULL COMMENT '어음번호' COLLATE 'utf8_general_ci', `card_code` INT(11) NULL DEFAULT NULL COMMENT '법인카드(신용카드)코드', `bankbook_code` INT(11) NULL DEFAULT NULL COMMENT '계좌코드', `expiredate` DATE NULL DEFAULT NULL COMMENT '만기일자(카드일 경우 결제일)', `remarks` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '비고' COLLATE 'utf8_general_ci', `input_type` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '입력 구분[CAT:7]{0:미정, 1:기본화면, 10:POS, 20:PDA...}', `pc_mac` VARCHAR(100) NOT NULL DEFAULT '' COMMENT 'MAC주소' COLLATE 'utf8_general_ci', `pc_ip` VARCHAR(30) NOT NULL DEFAULT '' COMMENT 'IP정보' COLLATE 'utf8_general_ci', `pc_name` VARCHAR(50) NOT NULL DEFAULT '' COMMENT 'PC명' COLLATE 'utf8_general_ci', `app_ver` VARCHAR(20) NOT NULL DEFAULT '' COMMENT '버젼정보' COLLATE 'utf8_general_ci', `app_code` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '0:미정,53:천년경영3CS....', `data_created` DATETIME NOT NULL COMMENT '자료등록일시', `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자', `slip_data_created` DATETIME NULL DEFAULT NULL COMMENT '원전표의 등록일시', `slip_data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '원전표의 등록자',";
            // The key is (logno, part): logno auto-increments, and part separates the before-edit,
            // after-edit and delete entries described in its column comment.
            sql += "     PRIMARY KEY(`logno`, `part`) USING BTREE,";
            sql += "     INDEX `idx_receive_log__data_created` (`data_created`) USING BTREE";
            sql += " )";
            sql += " COMMENT = '입금전표 수정로그'";
            sql += " COLLATE = 'utf8_general_ci'";
            sql += " ENGINE = InnoDB";
            m_db.ExecuteNonQuery(sql);

            return true;
        }

        //##############################################################################################################
        // V.4 버젼 수정
        //##############################################################################################################
        private bool Patch_v4()
        {
            string sql = string.Empty;
            // The seven book columns are added to product_m in one ALTER, all with defaults, so
            // existing products get empty strings or 0.
            sql = " ALTER TABLE `product_m` ADD COLUMN `isbn` VARCHAR(13) NOT NULL DEFAULT '' COMMENT 'ISBN',";
            sql += " ADD COLUMN `isbn_add` VARCHAR(5) NOT NULL DEFAULT '' COMMENT 'ISBN 부가기호',";
            sql += " ADD COLUMN `set_isbn` VARCHAR(13) NOT NULL DEFAULT '' COMMENT '세트 ISBN',";
            sql += " ADD COLUMN `set_isbn_add` VARCHAR(5) NOT NULL DEFAULT '' COMMENT '세트 ISBN 부가기호',";
            sql += " ADD COLUMN `ebook_yn` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '전자책 여부(Y/N)',";
            sql += " ADD COLUMN `publisher` VARCHAR(40) NOT NULL DEFAULT '' COMMENT '발행처',";
            sql += " ADD COLUMN `author` VARCHAR(40) NOT NULL DEFAULT '' COMMENT '저자'";
            m_db.ExecuteNonQuery(sql);

            return true;
        }

        //##############################################################################################################
        // V.5 버젼 수정
        //##############################################################################################################
        private bool Patch_v5()
        {
            string sql = string.Empty;
            // Existing customers get 0, which the column comment reads as renting allowed.
            sql = " ALTER TABLE `customers` ADD COLUMN `rent_stop` TINYINT(1) NOT NULL DEFAULT '0' COMMENT '대출중지 {0:가능, 1:중지}'";
            m_db.ExecuteNonQuery(sql);

            return true;
        }

        //##############################################################################################################
        // V.6 버젼 수정
        //##############################################################################################################
        private bool Patch_v6()
        {
            string sql = string.Empty;
            // CHANGE COLUMN with the same name only redefines joindate so it accepts NULL and
            // defaults to NULL.
            sql = " ALTER TABLE `customers` CHANGE COLUMN `joindate` `joindate` DATE DEFAULT NULL COMMENT '가입일'";
            m_db.ExecuteNonQuery(sql);

            return true;
        }

        //##############################################################################################################
        // V.7 버젼 수정
        //##############################################################################################################
        private bool Patch_v7()
        {
            string sql = string.Empty;
            // Every existing customer starts with 0 in the new total.
            sql = " ALTER TABLE `customers` ADD COLUMN `ignore_latefee` DOUBLE NOT NULL DEFAULT '0' COMMENT '연체료 무시 합계금액'";
            m_db.ExecuteNonQuery(sql);

            return true;
        }

        //##############################################################################################################
        // V.8 버젼 수정
        //##############################################################################################################
        private bool Patch_v8()
        {
            string sql = string.Empty;

            // 창고(소장위치) 테이블 생성
            sql = " CREATE TABLE `storehouses` ( `code` INT(11) NOT NULL COMMENT '코드', `name` VARCHAR(70) NOT NULL DEFAULT '' COMMENT '창고명', `zipcode` VARCHAR(7) NOT NULL DEFAULT '' COMMENT '우편번호', `addr_m` VARCHAR(150) NOT NULL DEFAULT '' COMMENT '주소동명', `addr_d` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '주소번지', `telno` VARCHAR(20) NOT NULL DEFAULT '' COMMENT '전화번호', `faxno` VARCHAR(20) NOT NULL DEFAULT '' COMMENT '팩스번호', `hpno` VARCHAR(20) NOT NULL DEFAULT '' COMMENT '휴대전화번호', `hidden` TINYINT(1) NOT NULL DEFAULT '0' COMMENT '자료종결', `remarks` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '비고', `data_created` DATETIME NOT NULL COMMENT '자료등록일시', `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자', `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시', `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자', PRIMARY KEY (`code`) ) COMMENT='소장위치 - 개발편의성을 위해 천3창고와 같은 명칭 사용' COLLATE='utf8_general_ci' ENGINE=InnoDB;";
            // storehouses must exist before office_x_storehouse and product_status get foreign
            // keys that reference it.
            m_db.ExecuteNonQuery(sql);
            // Code 1 is inserted before anything points at it: both the mapping row below and the
            // product_status column default use 1.
            sql = "INSERT INTO storehouses (`code`, `name`, `data_created`) VALUES ('1', '(미지정)', NOW());";
            m_db.ExecuteNonQuery(sql);

            // 사업장별 창고지정
            sql = " CREATE TABLE `office_x_storehouse` ( `ocode` INT(11) NOT NULL DEFAULT '1' COMMENT '사업장코드', `scode` INT(11) NOT NULL COMMENT '창고코드', PRIMARY KEY(`ocode`, `scode`), INDEX `fk_office_x_storehouse__scode` (`scode`), CONSTRAINT `fk_office_x_storehouse__ocode` FOREIGN KEY(`ocode`) REFERENCES `office` (`code`) ON UPDATE CASCADE, CONSTRAINT `fk_office_x_storehouse__scode` FOREIGN KEY(`scode`) REFERENCES `storehouses` (`code`) ON UPDATE CASCADE ) COMMENT = '사업장별 창고 지정' COLLATE = 'utf8_general_ci' ENGINE = InnoDB;";
            m_db.ExecuteNonQuery(sql);
            // Only scode is given, so ocode takes its default 1; the insert needs office code 1
            // and storehouse code 1 to satisfy both foreign keys.
            sql = "INSERT INTO `office_x_storehouse` (`scode`) VALUES ('1');";
            m_db.ExecuteNonQuery(sql);

            // 상품현황에 소장위치(창고코드) 필드 추가
            sql = " ALTER TABLE `product_status` ADD COLUMN `scode` INT(11) NOT NULL DEFAULT '1' COMMENT '소장위치 코드', ADD INDEX `fk_product_status__scode` (`scode`), ADD CONSTRAINT `fk_product_status__scode` FOREIGN KEY (`scode`) REFERENCES `storehouses` (`code`) ON UPDATE CASCADE ON DELETE CASCADE";
            // Column, index and foreign key are added in one statement; every existing
            // product_status row gets scode 1, the storehouse inserted above. This constraint uses
            // ON DELETE CASCADE, which Patch_v9 replaces.
            m_db.ExecuteNonQuery(sql);

            return true;
        }

        //##############################################################################################################
        // V.9 버젼 수정
        //##############################################################################################################
        private bool Patch_v9()
        {
            string sql = string.Empty;

            // 상품현황 Foreign Key를 RESTRICT로 설정
            sql = " ALTER TABLE `customers` ADD COLUMN `custshare` TINYINT(1) NOT NULL DEFAULT '0' COMMENT '고객 통합관리(지점간 공유)'";
            m_db.ExecuteNonQuery(sql);
            // MySQL has no statement that changes a foreign key's actions, so the constraint is
            // dropped and added again under the same name with ON DELETE RESTRICT; the drop must
            // come first or the name clashes.
            sql = " ALTER TABLE `product_status` DROP FOREIGN KEY `fk_product_status__scode`;";
            m_db.ExecuteNonQuery(sql);
            sql = " ALTER TABLE `product_status` ADD CONSTRAINT `fk_product_status__scode` FOREIGN KEY(`scode`) REFERENCES `storehouses` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT;";
            m_db.ExecuteNonQuery(sql);

            return true;
        }

        //##############################################################################################################
        // V.10 버젼 수정
        //##############################################################################################################
        private bool Patch_v10()
        {
            string sql = string.Empty;
            // The column is added with default 1, then the UPDATE copies each existing customer's
            // ocode into it; the UPDATE must come after the ADD, and later rows get 1 unless set.
            sql = " ALTER TABLE `customers` ADD COLUMN `joinocode` INT(11) NOT NULL DEFAULT '1' COMMENT '가입지점'";
            m_db.ExecuteNonQuery(sql);
            sql = " UPDATE `customers` SET joinocode = ocode";
            m_db.ExecuteNonQuery(sql);

            return true;
        }

        //##############################################################################################################
        // V.11 버젼 수정
        //##############################################################################################################
        private bool Patch_v11()
        {
            string sql = string.Empty;
            // Nullable with a NULL default, so existing customers have no stop date.
            sql = " ALTER TABLE `customers` ADD COLUMN `rentstopdate` DATE NULL DEFAULT NULL COMMENT '대출중지일자'";
            m_db.ExecuteNonQuery(sql);

            return true;
        }

        //##############################################################################################################
        // V.12 버젼 수정
        //##############################################################################################################
        private bool Patch_v12()
        {
            string sql = string.Empty;

            // 사업장별 상품 소분류 테이블
            sql = "CREATE TABLE `office_x_product_category` (";
            sql += "  `ocode`        INT(11)  NOT NULL COMMENT '사업장코드',";
            sql += "  `prod_cate_code`  INT(11)  NOT NULL COMMENT '상품 분류 코드',";
            sql += "  `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            sql += "  `data_creator` INT(11)  NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            // One row per office and category. office and product_category2 must already exist for
            // the two foreign keys; deleting a category removes its rows here, while the office
            // key declares no delete action.
            sql += "  PRIMARY KEY (`ocode`, `prod_cate_code`),";
            sql += "  INDEX `fk_office_x_product_category__scode` (`prod_cate_code`),";
            sql += "  CONSTRAINT `fk_office_x_product_category__ocode` FOREIGN KEY (`ocode`) REFERENCES `office` (`code`) ON UPDATE CASCADE,";
            sql += "  CONSTRAINT `fk_office_x_product_category__prod_cate_code` FOREIGN KEY (`prod_cate_code`) REFERENCES `product_category2` (`code`) ON UPDATE CASCADE ON DELETE CASCADE";
            sql += ") COMMENT = '사업장별 상품 소분류 지정' COLLATE = 'utf8_general_ci' ENGINE = InnoDB;";
            m_db.ExecuteNonQuery(sql);

            return true;
        }

        //##############################################################################################################
        // V.13 버젼 수정
        //##############################################################################################################
        private bool Patch_v13()
        {
            string sql = string.Empty;

            // 상품 이미지 
            sql = " ALTER TABLE `product_m` ADD COLUMN `pic1` VARCHAR(250) NOT NULL DEFAULT '' COMMENT '이미지1'";
            // Each image column is added by its own ALTER: six pic columns here and six pic_add
            // columns below, twelve statements in all, each defaulting to an empty string.
            m_db.ExecuteNonQuery(sql);

            sql = " ALTER TABLE `product_m` ADD COLUMN `pic2` VARCHAR(250) NOT NULL DEFAULT '' COMMENT '이미지2'";
            m_db.ExecuteNonQuery(sql);

            sql = " ALTER TABLE `product_m` ADD COLUMN `pic3` VARCHAR(250) NOT NULL DEFAULT '' COMMENT '이미지3'";
            m_db.ExecuteNonQuery(sql);

            sql = " ALTER TABLE `product_m` ADD COLUMN `pic4` VARCHAR(250) NOT NULL DEFAULT '' COMMENT '이미지4'";
            m_db.ExecuteNonQuery(sql);

            sql = " ALTER TABLE `product_m` ADD COLUMN `pic5` VARCHAR(250) NOT NULL DEFAULT '' COMMENT '이미지5'";
            m_db.ExecuteNonQuery(sql);

            sql = " ALTER TABLE `product_m` ADD COLUMN `pic6` VARCHAR(250) NOT NULL DEFAULT '' COMMENT '이미지6'";
            m_db.ExecuteNonQuery(sql);

            // 상품 추가이미지
            sql = " ALTER TABLE `product_m` ADD COLUMN `pic1_add` VARCHAR(250) NOT NULL DEFAULT '' COMMENT '추가이미지1'";
            // The _add columns pair one for one with pic1 through pic6.
            m_db.ExecuteNonQuery(sql);

            sql = " ALTER TABLE `product_m` ADD COLUMN `pic2_add` VARCHAR(250) NOT NULL DEFAULT '' COMMENT '추가이미지2'";
            m_db.ExecuteNonQuery(sql);

            sql = " ALTER TABLE `product_m` ADD COLUMN `pic3_add` VARCHAR(250) NOT NULL DEFAULT '' COMMENT '추가이미지3'";
            m_db.ExecuteNonQuery(sql);

            sql = " ALTER TABLE `product_m` ADD COLUMN `pic4_add` VARCHAR(250) NOT NULL DEFAULT '' COMMENT '추가이미지4'";
            m_db.ExecuteNonQuery(sql);

            sql = " ALTER TABLE `product_m` ADD COLUMN `pic5_add` VARCHAR(250) NOT NULL DEFAULT '' COMMENT '추가이미지5'";
            m_db.ExecuteNonQuery(sql);

            sql = " ALTER TABLE `product_m` ADD COLUMN `pic6_add` VARCHAR(250) NOT NULL DEFAULT '' COMMENT '추가이미지6'";
            m_db.ExecuteNonQuery(sql);


            // After this returns, DbPatchStart records LAST_DB_VER_NO through UpdateVerValue, and
            // CheckDBpatch then renames the marker row to 'main'.
            return true;
        }
    }
}
