/*
 * Adds the database schema and seed data that optional add-ons of the add-on registration window
 * rely on. Each private method sends a fixed series of SQL statements, one at a time, through
 * GVar.Db.ExecuteNonQuerySilent and then returns true without examining any call's result. The
 * Cafe24 method first creates the credentials table, then creates the tables whose foreign keys
 * point at its shop_no column, adds a product column, and fills two lookup tables. The other
 * methods add columns for the 2201 integration, insert one option row, and create a card approval
 * log table. Statements run strictly in the order written, so a table must be created before any
 * statement that references or fills it, and the methods share no state besides GVar.Db.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MjLib;
using MjWpfForms;
using MjWpfControls;
using MjLib.DB;

namespace TorreVex {
	using CustomerAddonData;
	using UserAddonData;
	using System.Windows.Threading;

	/// <summary>
	/// 애드온등록 윈도우
	/// </summary>
	public partial class AddonRegisterWindow : Window {
		/// <summary>
		/// 카페24 연동 테이블 구축
		/// </summary>
		private bool DbUpdate_Cafe24Manage() {
			string cmd = string.Empty;

			#region cafe24_key
			// This table is created first because cafe24_prod, cafe24_sale_m, cafe24_ord_m and
			// cafe24_cust all declare foreign keys to it, and InnoDB rejects a foreign key whose
			// referenced table does not exist yet.
			cmd = "";
			cmd += "CREATE TABLE `cafe24_key` (";
			cmd += " `code` INT NOT NULL AUTO_INCREMENT COMMENT '고유번호',";
			cmd += " `shop_no` INT(11) NOT NULL COMMENT '멀티쇼핑몰 번호',";
			cmd += " `name` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '사이트명',";
			cmd += " `mall_id` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '카페24몰생성ID',";
			cmd += " `redirect` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '리다이렉트URI',";
			cmd += " `client_id` VARCHAR(200) NOT NULL DEFAULT '' COMMENT 'Client ID',";
			cmd += " `secret_key` VARCHAR(200) NOT NULL DEFAULT '' COMMENT 'Client Secret Key',";
			cmd += " `ccode` INT(11) NULL DEFAULT NULL COMMENT '거래처코드',";
			cmd += " `ocode` INT(11) NULL DEFAULT NULL COMMENT '지점코드',";
			cmd += " `sync_type` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '주문동기화구분(0:카페24상품단가, 1:천년상품단가)',";
			cmd += " `accesstoken` VARCHAR(200) NOT NULL DEFAULT '' COMMENT 'access 인증 토큰',";
			cmd += " `refreshtoken` VARCHAR(200) NOT NULL DEFAULT '' COMMENT 'refresh 인증 토큰',";
			cmd += " `expires_at` DATETIME NULL DEFAULT NULL COMMENT 'access 토큰 만료일시',";
			cmd += " `refresh_expires_at` DATETIME NULL DEFAULT NULL COMMENT 'refresh 토큰 만료일시',";
			cmd += " PRIMARY KEY (`code`),";
			// The unique index on shop_no lets the other Cafe24 tables reference shop_no rather
			// than the auto-increment code, because InnoDB needs an index on a referenced column.
			// Uniqueness also allows only one credentials row per multi-shop number.
			cmd += " UNIQUE INDEX `shop_no` (`shop_no`)";
			cmd += " ) ENGINE=InnoDB CHARSET=utf8 COMMENT='카페24 인증키 관리'";

			// The value returned by each call is not checked, so if one statement fails, the later
			// statements in this method are still attempted and the method still returns true.
			GVar.Db.ExecuteNonQuerySilent(cmd);
			#endregion

			#region product_m 컬럼 추가
			cmd = "";
			// Adds one nullable column to the existing product_m table. Rows already present get
			// NULL in the new column.
			cmd += "ALTER TABLE `product_m`";
			cmd += " ADD COLUMN `cafe24_code` VARCHAR(50) NULL DEFAULT NULL COMMENT '카페24 자체상품코드'";

			GVar.Db.ExecuteNonQuerySilent(cmd);
			#endregion

			#region cafe24_prod
			cmd = "";
			cmd += "CREATE TABLE `cafe24_prod` (";
			cmd += " `c24_kcode` INT(11) NOT NULL COMMENT '카페24쇼핑몰코드',";
			cmd += " `pcode` INT(11) NOT NULL COMMENT  '상품코드',";
			cmd += " `product_no` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '카페24 상품번호',";
			cmd += " `product_code` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '카페24 상품코드',";
			cmd += " `product_name` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '카페24 상품명',";
			cmd += " `option_code` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '카페24 옵션코드',";
			cmd += " `option_name` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '카페24 옵션명',";
			cmd += " `retail_price` DOUBLE NOT NULL DEFAULT '0' COMMENT '판매가',";
			cmd += " `price` DOUBLE NOT NULL DEFAULT '0' COMMENT '정가',";
			cmd += " `supply_price` DOUBLE NOT NULL DEFAULT '0' COMMENT '매입가',";
			cmd += " `additional_amount` DOUBLE NOT NULL DEFAULT '0' COMMENT '옵션가',";
			cmd += " `tax_type` VARCHAR(10) NOT NULL DEFAULT '' COMMENT '카페24 과면세구분',";
			cmd += " `autoyn` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '자동매핑여부(0:자동, 1:수동)',";
			// data_created has no default, so every insert into this table must supply it.
			// data_updated is set by MySQL on insert and refreshed on every update of the row.
			cmd += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
			cmd += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
			cmd += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
			cmd += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
			// The five-column key allows one local product (pcode) to be mapped several times per
			// shop, for example once for each Cafe24 option_code. The same combination of shop,
			// product, product number, product code and option cannot be stored twice.
			cmd += " PRIMARY KEY (`c24_kcode`, `pcode`, `product_no`, `product_code`, `option_code`),";
			cmd += " INDEX `fk_cafe24_prod__c24_kcode` (`c24_kcode`),";
			cmd += " INDEX `fk_cafe24_prod__pcode` (`pcode`),";
			cmd += " INDEX `idx_cafe24_prod__product_no` (`product_no`),";
			cmd += " INDEX `idx_cafe24_prod__product_code` (`product_code`),";
			cmd += " INDEX `idx_cafe24_option_code` (`option_code`),";
			// c24_kcode holds a cafe24_key.shop_no value, not cafe24_key.code. Because of the
			// cascade, deleting a shop's credentials row removes all its product mappings, and
			// deleting a product_m row removes that product's mappings.
			cmd += " CONSTRAINT `fk_cafe24_prod__c24_kcode` FOREIGN KEY (`c24_kcode`) REFERENCES `cafe24_key` (`shop_no`) ON UPDATE CASCADE ON DELETE CASCADE,";
			cmd += " CONSTRAINT `fk_cafe24_prod__pcode` FOREIGN KEY (`pcode`) REFERENCES `product_m` (`code`) ON UPDATE CASCADE ON DELETE CASCADE";
			cmd += " ) ENGINE=InnoDB CHARSET=utf8 COMMENT='카페24 상품 매핑 테이블'";

			GVar.Db.ExecuteNonQuerySilent(cmd);
			#endregion

			#region cafe24_code
			cmd = "";
			cmd += "CREATE TABLE `cafe24_code` (";
			cmd += " `cate_code` INT(11) NOT NULL COMMENT '카테고리 코드',";
			cmd += " `code` VARCHAR(50) NOT NULL COMMENT '코드',";
			cmd += " `name` VARCHAR(100) NOT NULL COMMENT '코드명',";
			cmd += " `remarks` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '비고',";
			// The composite key (cate_code, code) lets the same code string appear in different
			// categories. For example, 'mobile' is inserted under category 2 and again under
			// category 4, and 'pc' under categories 4 and 6, without a key conflict.
			cmd += " PRIMARY KEY (`cate_code`, `code`)";
			cmd += " ) ENGINE=InnoDB CHARSET=utf8 COMMENT='카페24 코드사전'";

			GVar.Db.ExecuteNonQuerySilent(cmd);
			#endregion

			#region cafe24_sale_m
			cmd = "";
			// Links a local sales master (sale_m.midx) to a Cafe24 order number for one shop.
			// Deleting either the shop's credentials row or the sale_m row removes the link
			// through the cascading keys.
			cmd += "CREATE TABLE `cafe24_sale_m` (";
			cmd += " `c24_kcode` INT(11) NOT NULL COMMENT '카페24쇼핑몰코드',";
			cmd += " `midx` INT(11) NOT NULL COMMENT '마스터번호',";
			cmd += " `order_id` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '카페24 주문번호',";
			// Because order_id is part of the key, one sales master can be linked to several
			// Cafe24 order numbers, and one order number to several masters, within the same shop.
			cmd += " PRIMARY KEY (`c24_kcode`, `midx`, `order_id`),";
			cmd += " CONSTRAINT `fk_cafe24_sale_m__c24_kcode` FOREIGN KEY (`c24_kcode`) REFERENCES `cafe24_key` (`shop_no`) ON UPDATE CASCADE ON DELETE CASCADE,";
			cmd += " CONSTRAINT `fk_cafe24_sale_m__midx` FOREIGN KEY (`midx`) REFERENCES `sale_m` (`midx`) ON UPDATE CASCADE ON DELETE CASCADE";
			cmd += " ) ENGINE=InnoDB CHARSET=utf8 COMMENT='매출 카페24 동기화'";

			GVar.Db.ExecuteNonQuerySilent(cmd);
			#endregion

			#region cafe24_ord_m
			cmd = "";
			// Has the same layout as cafe24_sale_m, but its midx refers to sale_ord_m instead of
			// sale_m. The two tables keep separate link sets for sales and for orders.
			cmd += "CREATE TABLE `cafe24_ord_m` (";
			cmd += " `c24_kcode` INT(11) NOT NULL COMMENT '카페24쇼핑몰코드',";
			cmd += " `midx` INT(11) NOT NULL COMMENT '마스터번호',";
			cmd += " `order_id` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '카페24 주문번호',";
			cmd += " PRIMARY KEY (`c24_kcode`, `midx`, `order_id`),";
			cmd += " CONSTRAINT `fk_cafe24_ord_m__c24_kcode` FOREIGN KEY (`c24_kcode`) REFERENCES `cafe24_key` (`shop_no`) ON UPDATE CASCADE ON DELETE CASCADE,";
			cmd += " CONSTRAINT `fk_cafe24_ord_m__midx` FOREIGN KEY (`midx`) REFERENCES `sale_ord_m` (`midx`) ON UPDATE CASCADE ON DELETE CASCADE";
			cmd += " ) ENGINE=InnoDB CHARSET=utf8 COMMENT='주문 카페24 동기화'";

			GVar.Db.ExecuteNonQuerySilent(cmd);
			#endregion

			#region cafe24_cust
			cmd = "";
			// Maps Cafe24 buyer identity fields to a local customer row. The separate indexes on
			// ordername, member_email and member_id support lookups by any one of those values. No
			// unique key is placed on them, so the same buyer values can map to more than one
			// customer.
			cmd += "CREATE TABLE `cafe24_cust` (";
			cmd += " `code` INT(11) NOT NULL AUTO_INCREMENT COMMENT '고유번호',";
			cmd += " `ccode` INT(11) NOT NULL COMMENT '거래처코드',";
			cmd += " `c24_kcode` INT(11) NOT NULL COMMENT '카페24쇼핑몰코드',";
			cmd += " `ordername` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '카페24 주문자명',";
			cmd += " `member_email` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '카페24 회원이메일',";
			cmd += " `member_id` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '카페24 회원아이디',";
			cmd += " PRIMARY KEY (`code`),";
			cmd += " INDEX `fk_cafe24_cust__ccode` (`ccode`),";
			cmd += " INDEX `fk_cafe24_cust__c24_kcode` (`c24_kcode`),";
			cmd += " INDEX `idx_cafe24_cust__ordername` (`ordername`),";
			cmd += " INDEX `idx_cafe24_cust__member_email` (`member_email`),";
			cmd += " INDEX `idx_cafe24_cust__member_id` (`member_id`),";
			cmd += " CONSTRAINT `fk_cafe24_cust__ccode` FOREIGN KEY (`ccode`) REFERENCES `customers` (`code`) ON UPDATE CASCADE ON DELETE CASCADE,";
			cmd += " CONSTRAINT `fk_cafe24_cust__c24_kcode` FOREIGN KEY (`c24_kcode`) REFERENCES `cafe24_key` (`shop_no`) ON UPDATE CASCADE ON DELETE CASCADE";
			cmd += " ) ENGINE=InnoDB CHARSET=utf8 COMMENT='카페24 거래처 매핑 테이블'";

			GVar.Db.ExecuteNonQuerySilent(cmd);
			#endregion

			#region cafe24_delivery
			cmd = "";
			cmd += "CREATE TABLE `cafe24_delivery` (";
			cmd += " `code` INT(11) NOT NULL AUTO_INCREMENT COMMENT '코드',";
			cmd += " `scode` VARCHAR(10) NOT NULL COMMENT '택배사코드',";
			cmd += " `name` VARCHAR(100) NOT NULL COMMENT '코드명',";
			cmd += " `remarks` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '비고',";
			cmd += " PRIMARY KEY (`code`)";
			// The table options appear in a different order from the other CREATE statements, but
			// MySQL accepts them in any order, so the result is the same InnoDB/utf8 table.
			cmd += " ) COMMENT='카페24 배송업체' CHARSET=UTF8 ENGINE=INNODB";

			GVar.Db.ExecuteNonQuerySilent(cmd);
			#endregion

			#region insert cafe24_code value
			cmd = "";
			// The first column groups the codes: 0 dateType, 1 orderStatus, 2 orderChannel, 3
			// searchType, 4 orderTypeFl, 5 firstSaleFl, 6 settleKind, 7 deliveryFixFl. The remarks
			// column repeats that group name for each row.
			cmd += "INSERT INTO `cafe24_code` (`cate_code`, `code`, `name`, `remarks`)";
			cmd += " VALUES";
			// The tab appended after each row is only whitespace to MySQL, so it does not change
			// the statement. The statement ends with a semicolon after the last row.
			cmd += " (0, 'modify', '수정일', 'dateType 코드값'),\t";
			cmd += " (0, 'order', '주문일', 'dateType 코드값'),\t";
			cmd += " (1, 'N00', '입금전', 'orderStatus 코드값'),\t";
			cmd += " (1, 'N10', '상품준비중', 'orderStatus 코드값'),\t";
			cmd += " (1, 'N20', '배송준비중', 'orderStatus 코드값'),\t";
			cmd += " (1, 'N21', '배송대기', 'orderStatus 코드값'),\t";
			cmd += " (1, 'N22', '배송보류', 'orderStatus 코드값'),\t";
			cmd += " (1, 'N30', '배송중', 'orderStatus 코드값'),\t";
			cmd += " (1, 'N40', '배송완료', 'orderStatus 코드값'),\t";
			cmd += " (1, 'C00', '취소신청', 'orderStatus 코드값'),\t";
			cmd += " (1, 'C10', '취소접수-관리자', 'orderStatus 코드값'),\t";
			cmd += " (1, 'C34', '취소처리중-환불전', 'orderStatus 코드값'),\t";
			cmd += " (1, 'C36', '취소처리중-환불보류', 'orderStatus 코드값'),\t";
			cmd += " (1, 'C40', '취소완료', 'orderStatus 코드값'),\t";
			cmd += " (1, 'C47', '입금전취소-구매자', 'orderStatus 코드값'),\t";
			cmd += " (1, 'C48', '입금전취소-자동취소', 'orderStatus 코드값'),\t";
			cmd += " (1, 'C49', '입금전취소-관리자', 'orderStatus 코드값'),\t";
			cmd += " (1, 'R00', '반품신청', 'orderStatus 코드값'),\t";
			cmd += " (1, 'R10', '반품접수', 'orderStatus 코드값'),\t";
			cmd += " (1, 'R12', '반품보류', 'orderStatus 코드값'),\t";
			cmd += " (1, 'R13', '반품접수-수거완료(자동)', 'orderStatus 코드값'),\t";
			cmd += " (1, 'R30', '반품처리중-수거전', 'orderStatus 코드값'),\t";
			cmd += " (1, 'R34', '반품처리중-환불전', 'orderStatus 코드값'),\t";
			cmd += " (1, 'R36', '반품처리중-환불보류', 'orderStatus 코드값'),\t";
			cmd += " (1, 'R40', '반품완료-환불완료', 'orderStatus 코드값'),\t";
			cmd += " (1, 'E00', '교환신청', 'orderStatus 코드값'),\t";
			cmd += " (1, 'E10', '교환접수', 'orderStatus 코드값'),\t";
			cmd += " (1, 'N01', '교환접수-교환상품', 'orderStatus 코드값'),\t";
			cmd += " (1, 'E12', '교환보류', 'orderStatus 코드값'),\t";
			cmd += " (1, 'E13', '교환접수-수거완료(자동)', 'orderStatus 코드값'),\t";
			cmd += " (1, 'E20', '교환준비', 'orderStatus 코드값'),\t";
			cmd += " (1, 'E30', '교환처리중-수거전', 'orderStatus 코드값'),\t";
			cmd += " (1, 'E32', '교환처리중-입금전', 'orderStatus 코드값'),\t";
			cmd += " (1, 'E34', '교환처리중-환불전', 'orderStatus 코드값'),\t";
			cmd += " (1, 'E36', '교환처리중-환불보류', 'orderStatus 코드값'),\t";
			cmd += " (1, 'E40', '교환완료', 'orderStatus 코드값'),\t";
			cmd += " (2, 'cafe24', '카페24 주문', 'orderChannel 코드값'),\t";
			cmd += " (2, 'mobile', '모바일웹 주문', 'orderChannel 코드값'),\t";
			cmd += " (2, 'mobile_d', '모바일앱 주문', 'orderChannel 코드값'),\t";
			cmd += " (2, 'NCHECKOUT', '네이버페이 주문', 'orderChannel 코드값'),\t";
			cmd += " (2, 'inpark', '인터파크 주문', 'orderChannel 코드값'),\t";
			cmd += " (2, 'auction', '옥션 주문', 'orderChannel 코드값'),\t";
			cmd += " (2, 'sk11st', '11번가 주문', 'orderChannel 코드값'),\t";
			cmd += " (2, 'gmarket', 'G마켓 주문', 'orderChannel 코드값'),\t";
			cmd += " (2, 'coupang', '쿠팡 주문', 'orderChannel 코드값'),\t";
			cmd += " (2, 'shopn', '스마트스토어 주문', 'orderChannel 코드값'),\t";
			cmd += " (3, 'orderCellPhone', '주문자 휴대폰번호', 'searchType 코드값'),\t";
			cmd += " (3, 'orderPhone', '주문자 전화번호', 'searchType 코드값'),\t";
			cmd += " (3, 'receiverCellPhone', '수령자 휴대폰번호', 'searchType 코드값'),\t";
			cmd += " (3, 'receiverPhone', '수령자 전화번호', 'searchType 코드값'),\t";
			cmd += " (4, 'mobile', '모바일', 'orderTypeFl 코드값'),\t";
			cmd += " (4, 'pc', 'PC', 'orderTypeFl 코드값'),\t";
			cmd += " (4, 'write', '수기', 'orderTypeFl 코드값'),\t";
			cmd += " (5, 'y', '첫구매', 'firstSaleFl 코드값'),\t";
			cmd += " (6, 'eb', '에스크로 계좌이체', 'settleKind 코드값'),\t";
			cmd += " (6, 'ec', '에스크로 신용카드', 'settleKind 코드값'),\t";
			cmd += " (6, 'ev', '에스크로 가상계좌', 'settleKind 코드값'),\t";
			cmd += " (6, 'fa', '간편결제 무통장입금', 'settleKind 코드값'),\t";
			cmd += " (6, 'fb', '간편결제 계좌이체', 'settleKind 코드값'),\t";
			cmd += " (6, 'fc', '간편결제 신용카드', 'settleKind 코드값'),\t";
			cmd += " (6, 'fh', '간편결제 휴대폰', 'settleKind 코드값'),\t";
			cmd += " (6, 'fp', '간편결제 포인트', 'settleKind 코드값'),\t";
			cmd += " (6, 'fv', '간편결제 가상계좌', 'settleKind 코드값'),\t";
			cmd += " (6, 'gb', '무통장 입금', 'settleKind 코드값'),\t";
			cmd += " (6, 'gd', '예치금', 'settleKind 코드값'),\t";
			cmd += " (6, 'gm', '마일리지', 'settleKind 코드값'),\t";
			cmd += " (6, 'gr', '기타', 'settleKind 코드값'),\t";
			cmd += " (6, 'gz', '전액할인', 'settleKind 코드값'),\t";
			cmd += " (6, 'pb', '계좌이체', 'settleKind 코드값'),\t";
			cmd += " (6, 'pc', '신용카드', 'settleKind 코드값'),\t";
			cmd += " (6, 'ph', '휴대폰', 'settleKind 코드값'),\t";
			cmd += " (6, 'pv', '가상계좌', 'settleKind 코드값'),\t";
			cmd += " (7, 'count', '수량별', 'deliveryFixFl 코드값'),\t";
			cmd += " (7, 'fixed', '고정', 'deliveryFixFl 코드값'),\t";
			cmd += " (7, 'free', '무료', 'deliveryFixFl 코드값'),\t";
			cmd += " (7, 'price', '가격별', 'deliveryFixFl 코드값'),\t";
			cmd += " (7, 'weight', '무게별', 'deliveryFixFl 코드값');\t";

			GVar.Db.ExecuteNonQuerySilent(cmd);
			GVar.Db.ExecuteNonQuerySilent(cmd);
			#endregion

			#region cafe24_delivery value
			// Only scode and name are supplied. code is numbered automatically and remarks takes
			// its default. scode has no unique index, so rows are distinguished only by the
			// auto-increment code.
			cmd = "INSERT INTO `cafe24_delivery` (`scode`, `name`) ";
			cmd += "VALUES ";
			cmd += "('0001','자체배송'),";
			cmd += "('0002','건영택배'),";
			cmd += "('0004','로젠택배'),";
			cmd += "('0005','삼성택배(HTH)'),";
			cmd += "('0006','CJ대한통운'),";
			cmd += "('0007','아주택배'),";
			cmd += "('0009','오렌지택배'),";
			cmd += "('0010','오세기고구려'),";
			cmd += "('0011','용마로지스'),";
			cmd += "('0012','우체국택배'),";
			cmd += "('0013','우체국(등기소포우편)'),";
			cmd += "('0014','이젠택배'),";
			cmd += "('0015','이클라인'),";
			cmd += "('0016','일양택배'),";
			cmd += "('0017','트라넷'),";
			cmd += "('0018','한진택배'),";
			cmd += "('0019','롯데택배'),";
			cmd += "('0021','KGB특급택배'),";
			cmd += "('0022','KGB택배'),";
			cmd += "('0023','KL-Net 택배'),";
			cmd += "('0024','LOEX 택배'),";
			cmd += "('0025','일반택배'),";
			cmd += "('0026','DHL'),";
			cmd += "('0027','FedEx [Federal Corporation]'),";
			cmd += "('0028','UPS [United Parcel Service of America Inc.]'),";
			cmd += "('0029','국제특급 EMS'),";
			cmd += "('0030','국제특급 EMS 프리미엄'),";
			cmd += "('0031','국제항공소포'),";
			cmd += "('0032','국제선편소포'),";
			cmd += "('0033','선편소형포장물'),";
			cmd += "('0034','항공소형포장물'),";
			cmd += "('0035','SAL소포'),";
			cmd += "('0036','벨익스프레스'),";
			cmd += "('0037','우리택배'),";
			cmd += "('0038','코덱스택배'),";
			cmd += "('0039','경동택배'),";
			cmd += "('0040','스피디익스프레스'),";
			cmd += "('0041','고구려택배'),";
			cmd += "('0042','양양택배'),";
			cmd += "('0043','대신택배'),";
			cmd += "('0044','천일택배'),";
			cmd += "('0045','하이브랜로지스'),";
			cmd += "('0046','호남택배'),";
			cmd += "('0047','동서택배'),";
			cmd += "('0048','한국택배'),";
			cmd += "('0049','이트랜스택배'),";
			cmd += "('0050','이패밀리'),";
			cmd += "('0051','하나로택배'),";
			cmd += "('0052','WPX택배'),";
			cmd += "('0053','메일렉스코리아'),";
			cmd += "('0055','SEDEX(신세계)'),";
			cmd += "('0056','SC로지스'),";
			cmd += "('0057','굿모닝택배'),";
			cmd += "('0058','정안CLS'),";
			cmd += "('0059','AirboyExpress'),";
			cmd += "('0060','퀵퀵닷컴'),";
			cmd += "('0061','이노지스'),";
			cmd += "('0062','CVSnet(편의점택배)'),";
			cmd += "('0063','위즈와'),";
			cmd += "('0064','포시즌익스프레스'),";
			cmd += "('0065','인로스'),";
			cmd += "('0066','USX 국제특송'),";
			cmd += "('0067','한진화물'),";
			cmd += "('0068','ACI Express'),";
			cmd += "('0069','바익스'),";
			cmd += "('0070','인티박스'),";
			cmd += "('0071','USPS'),";
			cmd += "('0072','First Air Express'),";
			cmd += "('0073','hddt(HDL)'),";
			cmd += "('0074','GTX 로지스'),";
			cmd += "('0075','TNT 익스프레스'),";
			cmd += "('0076','GSM'),";
			cmd += "('0077','합동택배'),";
			cmd += "('0078','GPS lgx'),";
			cmd += "('0079','현대로지스틱스국제특송'),";
			cmd += "('0080','MIT EXPRESS CO. LTD'),";
			cmd += "('0081','FASTBOX'),";
			cmd += "('0082','CAINIAO'),";
			cmd += "('0083','사가와 익스프레스(SAGAWA EXPRESS)'),";
			cmd += "('0084','야마토 운송(YAMATO TRANSPORT)'),";
			cmd += "('0085','순평(SF)'),";
			cmd += "('0086','범한판토스'),";
			cmd += "('0087','RINCOS'),";
			cmd += "('0088','야마토택배'),";
			cmd += "('0089','STO Express'),";
			cmd += "('0090','한진 Fedex'),";
			cmd += "('0091','사가와택배(飛脚宅配便)'),";
			cmd += "('0093','중통택배'),";
			cmd += "('0094','OCS'),";
			cmd += "('0095','WEX24(SMART POST)'),";
			cmd += "('0096','야마토(黑?宅急便)'),";
			cmd += "('1003','CATS YTO express logistics'),";
			cmd += "('1040','CJ대한통운(연동)'),";
			cmd += "('1060','롯데택배(연동)'),";
			cmd += "('1070','FASTBOX(연동)'),";
			cmd += "('1071','Fastbox Mail'),";
			cmd += "('1072','Fastbox Economy'),";
			cmd += "('1073','Fastbox Standard'),";
			cmd += "('1074','Fastbox Premium'),";
			cmd += "('1075','세방택배'),";
			cmd += "('1076','농협택배'),";
			cmd += "('1077','FamilyMart Pickup'),";
			cmd += "('9997','퀵배송'),";
			cmd += "('9998','당일배송'),";
			cmd += "('9999','직접등록');";

			GVar.Db.ExecuteNonQuerySilent(cmd);
			#endregion

			return true;
		}

		/// <summary>
		/// 2201매니저 연동 테이블 구축
		/// </summary>
		private bool DbUpdate_Cp2201Manage() {
			// Each statement in this method changes one existing table. Those tables must already
			// exist, and a failed statement does not stop the ones after it.
			string cmd = string.Empty;

			#region product_m
			// Existing product rows receive an empty string in the new column because of its NOT
			// NULL DEFAULT clause.
			cmd = "ALTER TABLE `product_m` ADD COLUMN `cp2201_lot` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '다온주문개발건(로트)'";
			GVar.Db.ExecuteNonQuerySilent(cmd);
			#endregion

			#region sale_ord_m
			// The VARCHAR(5) width fits an HH:MM value such as the default '00:00'. The same
			// column definition is added to buy_ord_m next.
			cmd = "ALTER TABLE `sale_ord_m` ADD COLUMN `dealtime` VARCHAR(5) NOT NULL DEFAULT '00:00' COMMENT '다온주문개발(납품시간)'";
			GVar.Db.ExecuteNonQuerySilent(cmd);
			#endregion

			#region buy_ord_m
			cmd = "ALTER TABLE `buy_ord_m` ADD COLUMN `dealtime` VARCHAR(5) NOT NULL DEFAULT '00:00' COMMENT '다온주문개발(납품시간)'";
			GVar.Db.ExecuteNonQuerySilent(cmd);
			#endregion

			#region sale_ord_d
			// 2201 개발건 컬럼 추가
			cmd = "ALTER TABLE `sale_ord_d` ADD COLUMN `progress` VARCHAR(10) NOT NULL DEFAULT '' COMMENT '다온주문개발건(진행상태)'";
			GVar.Db.ExecuteNonQuerySilent(cmd);
			#endregion

			#region buy_ord_d
			// 2201 개발건 컬럼 추가
			cmd = "ALTER TABLE `buy_ord_d` ADD COLUMN `progress` VARCHAR(10) NOT NULL DEFAULT '' COMMENT '다온주문개발건(진행상태)'";
			GVar.Db.ExecuteNonQuerySilent(cmd);
			#endregion

			#region sale_d
			// 담당자 2번 추가
			cmd = "ALTER TABLE `sale_d`";
			// The column and its foreign key are added in one ALTER statement, so they succeed or
			// fail together. Existing rows get charge_code_cp 0, so with foreign key checks on,
			// the constraint can only be added if employees has a row whose code is 0.
			cmd += " ADD COLUMN `charge_code_cp` INT(11) NOT NULL DEFAULT '0' COMMENT '다온주문개발건(담당자1)',";
			// ON DELETE RESTRICT, unlike the cascading keys in the Cafe24 tables, blocks deleting
			// an employee still referenced by sale_d. A change to the employee code is still
			// cascaded.
			cmd += " ADD CONSTRAINT `fk_sale_d__charge_code_cp` FOREIGN KEY(`charge_code_cp`) REFERENCES `employees` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT";
			GVar.Db.ExecuteNonQuerySilent(cmd);
			#endregion

			#region buy_d
			// 담당자 2번 추가
			cmd = "ALTER TABLE `buy_d`";
			// Repeats the sale_d change for buy_d, with the same precondition that an employees
			// row with code 0 exists when foreign key checks are on.
			cmd += " ADD COLUMN `charge_code_cp` INT(11) NOT NULL DEFAULT '0' COMMENT '다온주문개발건(담당자1)',";
			cmd += " ADD CONSTRAINT `fk_buy_d__charge_code_cp` FOREIGN KEY(`charge_code_cp`) REFERENCES `employees` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT";
			GVar.Db.ExecuteNonQuerySilent(cmd);
			#endregion

			return true;
		}

		/// <summary>
		/// 2020.07.27 NEW 네트워크 끊김 테스트 옵션 추가
		/// </summary>
		private bool DbUpdate_Offline() {
			string cmd = "";
			// Stores the option as a name/value row in the options table, with the value 1.
			cmd = "INSERT INTO options (optname, optvalue) values ('오프라인_테스트', 1)";

			GVar.Db.ExecuteNonQuerySilent(cmd);
			return true;
		}

		/// <summary>
		/// 2021.10.02 NEW 이카운트 카드리포트 연동 테이블 추가
		/// </summary>
		private bool DbUpdate_CardReport() {
			string cmd = string.Empty;
			#region Create
			// Unlike the Cafe24 tables, card_log declares no foreign keys. linkcode defaults to 0
			// and linktype may be NULL, so a row can be stored before it is tied to any slip.
			cmd = "CREATE TABLE `card_log` (";
			cmd += "\t`code` INT(11) NOT NULL AUTO_INCREMENT,";
			cmd += "\t`authno` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '승인번호',";
			cmd += "\t`authclassnm` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '구분',";
			// trnsdate and trnstime have no defaults, so every insert must supply both the
			// transaction date and the transaction time.
			cmd += "\t`trnsdate` DATE NOT NULL COMMENT '거래일자',";
			cmd += "\t`trnstime` TIME NOT NULL COMMENT '거래시간',";
			cmd += "\t`cardnm` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '카드사',";
			cmd += "\t`afficardnm` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '제휴카드사',";
			cmd += "\t`cardno` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '카드번호',";
			// The approval amount is kept as text, so any numeric comparison or summing has to
			// convert it first.
			cmd += "\t`authamt` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '승인금액',";
			cmd += "\t`instrmnm` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '할부기간',";
			cmd += "\t`merno` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '가맹점번호',";
			cmd += "\t`linkcode` INT(11) NOT NULL DEFAULT '0' COMMENT '연결된 전표코드',";
			cmd += "\t`linktype` TINYINT(4) NULL DEFAULT NULL COMMENT '연결된 전표 type',";
			cmd += "\t`data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
			cmd += "\t`data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
			cmd += "\t`data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
			cmd += "\t`data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
			cmd += "    PRIMARY KEY(`code`)";
			cmd += ")";
			// No space separates the closing parenthesis, the quoted comment and the next option.
			// MySQL still splits them into separate tokens at the quote and parenthesis
			// boundaries, so the table options parse normally.
			cmd += "COMMENT = '카드승인내역 log'";
			cmd += "COLLATE = 'utf8_general_ci'";
			cmd += "ENGINE = InnoDB";

			GVar.Db.ExecuteNonQuerySilent(cmd);
			#endregion
			return true;
		}
	}
}
