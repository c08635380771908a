/*
 * Partial-class helpers of the add-on registration window that set up the MySQL schema for card
 * features and order checking. Each method builds one or more DDL or insert statements as a single
 * string, sends it through GVar.Db, and returns true without looking at the outcome.
 * DbUpdate_CardType has to run before DBAlter_CreditCard, because the foreign key added there
 * points at cardtype.nidx. DbInsert_CardType fills that table once it exists. No state is kept
 * between calls.
 */
using MjLib.DB;
using System.Windows;

namespace TorreVex
{
	public partial class AddonRegisterWindow : Window
	{
		#region DB 업데이트를 위한 함수

		/// <summary>
		/// DB 업데이트 : 카드매입내역LOG
		/// </summary>
		private bool DbUpdate_CardBuyReport()
		{
			string szSQL = string.Empty;

			// The pieces are joined with no separating spaces, so the result reads like
			// "...)COMMENT = '...'COLLATE = '...'ENGINE = InnoDB". It parses only because each
			// table option follows a closing parenthesis or quote; keep that in mind when
			// reordering or adding options.
			szSQL = "CREATE TABLE `card_buy_log` (";
			szSQL += "    `code` INT(11) NOT NULL AUTO_INCREMENT COMMENT '코드',";
			szSQL += "	`usedate` DATE NOT NULL COMMENT '승인일자',";
			szSQL += "	`usetime` TIME NOT NULL COMMENT '승인시간',";
			szSQL += "	`usedis` VARCHAR(30) NOT NULL DEFAULT '' COMMENT '이용구분',";
			szSQL += "	`instrmmon` VARCHAR(30) NOT NULL DEFAULT '' COMMENT '할부기간',";
			szSQL += "	`useamt` DOUBLE NOT NULL DEFAULT '0' COMMENT '원화금액',";
			szSQL += "	`franname` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '가맹점명',";
			szSQL += "	`regnum` VARCHAR(30) NOT NULL DEFAULT '' COMMENT '가맹점사업자번호',";
			szSQL += "	`tip` DOUBLE NOT NULL DEFAULT '0' COMMENT '봉사료',";
			szSQL += "	`fxuse` VARCHAR(30) NOT NULL DEFAULT '' COMMENT '국내/국외 구분',";
			szSQL += "	`purdis` VARCHAR(30) NOT NULL DEFAULT '' COMMENT '매입구분',";
			szSQL += "	`reqdate` DATE NOT NULL DEFAULT '1900-01-01' COMMENT '청구일자',";
			szSQL += "	`regno` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '가맹점번호',";
			szSQL += "	`surtax` DOUBLE NOT NULL DEFAULT '0' COMMENT '부가세',";
			szSQL += "	`fxamt` DOUBLE NOT NULL DEFAULT '0' COMMENT '현지금액',";
			szSQL += "	`fxkoramt` DOUBLE NOT NULL DEFAULT '0' COMMENT '해외사용금액',";
			szSQL += "	`workkind` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '가맹점업종',";
			szSQL += "	`regnum2` VARCHAR(30) NOT NULL DEFAULT '' COMMENT '가맹점사업자번호2',";
			szSQL += "	`addr1` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '주소1',";
			szSQL += "	`addr2` VARCHAR(100) NULL DEFAULT NULL COMMENT '주소2',";
			szSQL += "	`tel` VARCHAR(30) NULL DEFAULT NULL COMMENT '전화번호',";
			szSQL += "	`fxname` VARCHAR(50) NULL DEFAULT NULL COMMENT '거래국가명',";
			szSQL += "	`workcode` INT(11) NOT NULL DEFAULT '0' COMMENT '가맹점업종코드',";
			szSQL += "	`prename` VARCHAR(50) NULL DEFAULT NULL COMMENT '대표자명',";
			szSQL += "	`fxcode` INT(11) NOT NULL DEFAULT '0' COMMENT '현지화폐코드',";
			szSQL += "	`fxdate` VARCHAR(50) NULL DEFAULT NULL COMMENT '거래일자환율',";
			szSQL += "	`appnum` VARCHAR(30) NULL DEFAULT NULL COMMENT '승인번호',";
			szSQL += "	`cardnum` VARCHAR(30) NULL DEFAULT NULL COMMENT '입력받은 카드번호',";
			szSQL += "	`instrmnm` INT(11) NOT NULL DEFAULT '0' COMMENT '할부기간(해외)',";
			szSQL += "	`credit_card_code` INT(11) NOT NULL DEFAULT '0' COMMENT '카드코드',";
			szSQL += "	`linkcode` INT(11) NOT NULL DEFAULT '0' COMMENT '연결된 전표코드',";
			szSQL += "	`linktype` TINYINT(4) NULL DEFAULT NULL COMMENT '연결된 전표type',";
			// data_created is NOT NULL with no default, so every insert into this table has to
			// supply it explicitly.
			szSQL += "	`data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
			szSQL += "	`data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
			// MySQL refreshes this column on its own whenever a row changes, so callers never set
			// data_updated; only data_updater has to be written on edits.
			szSQL += "	`data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
			szSQL += "	`data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
			szSQL += "    PRIMARY KEY(`code`)";
			szSQL += ")";
			szSQL += "COMMENT = '카드매입내역LOG'";
			szSQL += "COLLATE = 'utf8_general_ci'";
			szSQL += "ENGINE = InnoDB";
			// Whether the create succeeds or fails, for example because the table already exists,
			// this method still returns true on the next line.
			GVar.Db.ExecuteNonQuerySilent(szSQL);

			return true;
		}

		/// <summary>
		/// DB 업데이트 : 카드입금내역
		/// </summary>
		private bool DbUpdate_CardSaleReport()
		{
			string szSQL = string.Empty;

			// This table repeats the link and bookkeeping columns of card_buy_log (linkcode,
			// linktype, data_created/creator/updated/updater), so code written against one log can
			// treat both the same way.
			szSQL = "CREATE TABLE `card_sale_log` (";
			szSQL += "	`code` INT(11) NOT NULL AUTO_INCREMENT COMMENT '코드',";
			szSQL += "	`pymdate` DATE NOT NULL COMMENT '입금일자',";
			szSQL += "	`cardco` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '카드사',";
			szSQL += "	`merno` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '가맹점번호',";
			szSQL += "	`stlbankcd` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '결제은행',";
			szSQL += "	`stlacctno` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '결제계좌',";
			szSQL += "	`pcacnt` INT(11) NOT NULL DEFAULT '0' COMMENT '매출건수',";
			// The sale, reserve, other and actual deposit amounts are text columns defaulting to
			// '', while the count beside them is an INT. Readers must parse these amounts
			// themselves.
			szSQL += "	`pcaamt` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '매출금액',";
			szSQL += "	`rsvamt` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '보류금액',";
			szSQL += "	`etcamt` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '기타입금',";
			szSQL += "	`rcpscdamt` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '실입금',";
			szSQL += "	`linkcode` INT(11) NOT NULL DEFAULT '0' COMMENT '연결된 전표코드',";
			szSQL += "	`linktype` TINYINT(4) NULL DEFAULT NULL COMMENT '연결된 전표 type',";
			szSQL += "	`data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
			szSQL += "	`data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
			szSQL += "	`data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
			szSQL += "	`data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
			szSQL += "    PRIMARY KEY(`code`)";
			szSQL += ")";
			szSQL += "COMMENT = '카드입금내역'";
			szSQL += "COLLATE = 'utf8_general_ci'";
			szSQL += "ENGINE = InnoDB";
			GVar.Db.ExecuteNonQuerySilent(szSQL);

			return true;
		}

		/// <summary>
		/// DB 업데이트 : 신용카드 종류
		/// </summary>
		private bool DbUpdate_CardType()
		{
			string szSQL = string.Empty;

			szSQL = "CREATE TABLE `cardtype` (";
			// nidx is the surrogate key that credit_card.cardcode references. The business code
			// below has no unique constraint, so the same code can appear on several rows.
			szSQL += "	`nidx` INT(11) NOT NULL AUTO_INCREMENT,";
			szSQL += "	`code` INT(11) NOT NULL COMMENT '코드',";
			szSQL += "	`creditcomp` VARCHAR(50) NOT NULL COMMENT '카드사명',";
			szSQL += "	`hidden` TINYINT(1) NOT NULL DEFAULT '0' COMMENT '숨김여부',";
			szSQL += "	PRIMARY KEY (`nidx`)";
			szSQL += ")";
			szSQL += "COMMENT='신용카드'";
			szSQL += "COLLATE='utf8_general_ci'";
			szSQL += "ENGINE = InnoDB";
			GVar.Db.ExecuteNonQuerySilent(szSQL);

			return true;
		}

		/// <summary>
		/// DB 업데이트 : 신용카드 종류 추가
		/// </summary>
		private bool DbInsert_CardType()
		{
			string szSQL = string.Empty;

			// Fourteen rows, codes 501 to 517 with 507, 513 and 516 not used, all inserted visible
			// (hidden = 0). The statements are joined with semicolons into one string, so the
			// database layer has to accept several statements in one call. Nothing here prevents a
			// second run from adding duplicate rows.
			szSQL = "INSERT INTO cardtype(code, creditcomp, hidden) VALUES (501, '시티카드', 0);";
			szSQL += "INSERT INTO cardtype(code, creditcomp, hidden) VALUES (502, '국민카드', 0);";
			szSQL += "INSERT INTO cardtype(code, creditcomp, hidden) VALUES (503, 'BC카드', 0);";
			szSQL += "INSERT INTO cardtype(code, creditcomp, hidden) VALUES (504, '삼성카드', 0);";
			szSQL += "INSERT INTO cardtype(code, creditcomp, hidden) VALUES (505, '현대카드', 0);";
			szSQL += "INSERT INTO cardtype(code, creditcomp, hidden) VALUES (506, '신한카드', 0);";
			szSQL += "INSERT INTO cardtype(code, creditcomp, hidden) VALUES (508, '롯데카드', 0);";
			szSQL += "INSERT INTO cardtype(code, creditcomp, hidden) VALUES (509, '하나카드', 0);";
			szSQL += "INSERT INTO cardtype(code, creditcomp, hidden) VALUES (510, '수협카드', 0);";
			szSQL += "INSERT INTO cardtype(code, creditcomp, hidden) VALUES (511, '우리카드', 0);";
			szSQL += "INSERT INTO cardtype(code, creditcomp, hidden) VALUES (512, '광주카드', 0);";
			szSQL += "INSERT INTO cardtype(code, creditcomp, hidden) VALUES (514, '농협카드', 0);";
			szSQL += "INSERT INTO cardtype(code, creditcomp, hidden) VALUES (515, '제주카드', 0);";
			szSQL += "INSERT INTO cardtype(code, creditcomp, hidden) VALUES (517, '전북카드', 0);";

			GVar.Db.ExecuteNonQuerySilent(szSQL);

			return true;
		}

		/// <summary>
		/// DB 업데이트 : 신용카드
		/// </summary>
		private bool DBAlter_CreditCard()
		{
			string szSQL = string.Empty;

			szSQL = "";
			// A single ALTER adds all thirteen columns. Commas separate the ADD COLUMN clauses,
			// and the last one, cardcode, ends without a comma.
			szSQL += "ALTER TABLE `credit_card`";
			szSQL += " ADD COLUMN `aType` TINYINT(4) NOT NULL COMMENT '고객구분',";
			szSQL += " ADD COLUMN `loginType` TINYINT(4) NOT NULL COMMENT '로그인구분',";
			szSQL += " ADD COLUMN `abCert` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '인증서명',";
			szSQL += " ADD COLUMN `abCertPass` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '인증서 암호',";
			szSQL += " ADD COLUMN `abID` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '로그인 아이디',";
			szSQL += " ADD COLUMN `abPwd` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '로그인 비밀번호',";
			szSQL += " ADD COLUMN `uIDNum` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '주민/사업자번호',";
			szSQL += " ADD COLUMN `sToMemo` VARCHAR(20) NOT NULL DEFAULT '' COMMENT '롯데카드 법인 전용',";
			szSQL += " ADD COLUMN `drive` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '인증서 위치',";
			szSQL += " ADD COLUMN `sbType` TINYINT(4) NOT NULL COMMENT '롯데카드 법인 로그인 타입',";
			szSQL += " ADD COLUMN `resultType` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '결과내역 구분',";
			szSQL += " ADD COLUMN `edate` VARCHAR(10) NOT NULL DEFAULT '' COMMENT '카드 최종 조회일',";
			// cardcode is nullable, so existing credit_card rows stay valid before they are linked
			// to a card type.
			szSQL += " ADD COLUMN `cardcode` INT(11) NULL COMMENT '카드코드'";

			// Unlike the other methods, this uses ExecuteNonQuery rather than
			// ExecuteNonQuerySilent, for both statements here.
			GVar.Db.ExecuteNonQuery(szSQL);

			// The constraint can only be added after cardcode exists and after cardtype has been
			// created, which is why it runs second. With ON DELETE CASCADE, deleting a cardtype
			// row also deletes the credit_card rows that point at it.
			szSQL = "ALTER TABLE `credit_card` ADD CONSTRAINT `fk_credit_card__cardcode` FOREIGN KEY (`cardcode`) REFERENCES `cardtype` (`nidx`) ON UPDATE CASCADE ON DELETE CASCADE";

			GVar.Db.ExecuteNonQuery(szSQL);

			return true;
		}
		/// <summary>
		/// DB 업데이트 : 주문검수
		/// </summary>
		private bool DbUpdate_OrdCheck()
		{
			string szSQL = "";

			// checkqty defaults to 0, so existing sale_d rows read as not yet checked once the
			// column is added.
			szSQL = "ALTER TABLE `sale_d`";
			szSQL += " ADD COLUMN `checkqty` DOUBLE NOT NULL DEFAULT '0' COMMENT '검수 수량'";

			GVar.Db.ExecuteNonQuerySilent(szSQL);

			// The buy_d change runs after the sale_d one whatever the first returned, so one table
			// can gain the column even when the other does not.
			szSQL = "ALTER TABLE `buy_d`";
			szSQL += " ADD COLUMN `checkqty` DOUBLE NOT NULL DEFAULT '0' COMMENT '검수 수량'";

			GVar.Db.ExecuteNonQuerySilent(szSQL);

			return true;
		}

		#endregion

	}
}
