/*
 * Brings a MySQL schema up to date for add-on features: each statement is built as a string in a
 * local loc_query and passed alone to GVar.Db.ExecuteNonQuerySilent. The methods share nothing but
 * GVar.Db. One adds defaulted NOT NULL columns to existing tables, one creates godo5_ tables and
 * seeds a code dictionary, and one creates an invoice table plus per-line invoice columns. No
 * statement uses IF NOT EXISTS or IGNORE, so MySQL rejects any statement whose table, column or
 * seed row already exists. Each method returns true without checking any outcome.
 */
using MjLib;
using System.Windows;
using MjWpfControls;
using MjWpfForms;
using System.Data.SqlClient;
using MjWpfForms.ZipCode;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using System.Net.NetworkInformation;
using System.Windows.Interop;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using FluentFTP;

namespace TorreVex
{
    public partial class AddonRegisterWindow : Window
    {
        /// <summary>
        /// Adds the goods_ and _moto columns to existing product, order-header, order-detail,
        /// notice and customer tables; it creates no tables, so every target table must already
        /// exist. Each table's columns go into one ALTER statement. MySQL applies a multi-column
        /// ALTER as a unit, so if any one column in a group already exists, none of that group is
        /// added.
        /// </summary>
        private bool DbUpdate_AllalorManage()
        {
            string loc_query = string.Empty;

            #region 제품정보/상품정보
            // The buffer is reset before each statement because every later line appends with +=.
            // Without the reset, the previous statement's text would lead the new one and the SQL
            // would be invalid.
            loc_query = "";
            loc_query += "ALTER TABLE `product_m`";
            // Every new column is NOT NULL with a default, so the ALTER also succeeds on a
            // product_m that already holds rows: existing rows get '' in the text columns and 0 in
            // the numeric ones.
            loc_query += " ADD COLUMN `goods_kr` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '무토주문개발_제품명(한글)',";
            loc_query += " ADD COLUMN `goods_eng` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '무토주문개발_제품명(영문)',";
            loc_query += " ADD COLUMN `goods_color` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '무토주문개발_색상',";
            loc_query += " ADD COLUMN `goods_size` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '무토주문개발_사이즈',";
            loc_query += " ADD COLUMN `goods_origin` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '무토주문개발_원산지',";
            // Per their comments, goods_cbm holds the number and goods_cbm_s a text form of the
            // same quantity. Nothing in the schema ties the two together, so code that writes one
            // has to write the other.
            loc_query += " ADD COLUMN `goods_cbm` DOUBLE NOT NULL DEFAULT '0' COMMENT '무토주문개발_CBM',";
            // The flag columns carry meaning only through their column comments. goods_zerostock
            // is 0 for in stock and 1 for none, goods_stype is 0 or 1, and goods_saletype is 0 for
            // on sale, 1 for not sold and 2 for temporarily sold out.
            loc_query += " ADD COLUMN `goods_zerostock` TINYINT(1) NOT NULL DEFAULT '0' COMMENT '무토주문개발_재고없음(0:재고있음, 1:재고없음)',";
            loc_query += " ADD COLUMN `goods_volume` DOUBLE NOT NULL DEFAULT '0' COMMENT '무토주문개발_부피',";
            loc_query += " ADD COLUMN `goods_cbm_s` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '무토주문개발_CBM(문자형)',";
            loc_query += " ADD COLUMN `goods_hscode` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '무토주문개발_hscode',";
            loc_query += " ADD COLUMN `goods_stype` TINYINT(4) NOT NULL DEFAULT 0 COMMENT '무토주문개발_제품상품콤보(0:제품, 1:상품)',";
            loc_query += " ADD COLUMN `goods_saletype` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '무토주문개발_판매구분(0:판매, 1:미판매, 2:일시품절)'";
            // The call's return value is not examined, so a failure here does not stop the later
            // statements from being sent.
            GVar.Db.ExecuteNonQuerySilent(loc_query);

            // product_d gets only the actual purchase price column. Being a separate statement, it
            // is applied whether or not the product_m group above was accepted.
            loc_query = "";
            loc_query += "ALTER TABLE `product_d`";
            loc_query += " ADD COLUMN `goods_buyprice` DOUBLE NOT NULL DEFAULT '0' COMMENT '무토주문개발_실매입가'";
            GVar.Db.ExecuteNonQuerySilent(loc_query);
            #endregion

            #region 건별정보
            // Both order-header tables get attachment and invoice number columns, but only
            // sale_ord_m also gets the two 300-character path columns, for the design source file
            // and the work order.
            loc_query = "ALTER TABLE `sale_ord_m`";
            loc_query += " ADD COLUMN `attachment_moto` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '무토주문개발건(첨부파일)',";
            loc_query += " ADD COLUMN `invoiceno_moto` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '무토주문개발건(송장번호)',";
            loc_query += " ADD COLUMN `addfield1_moto` VARCHAR(300) NOT NULL DEFAULT '' COMMENT '무토주문개발건(디자인원본파일경로)',";
            loc_query += " ADD COLUMN `addfield2_moto` VARCHAR(300) NOT NULL DEFAULT '' COMMENT '무토주문개발건(작업지시서경로)'";
            GVar.Db.ExecuteNonQuerySilent(loc_query);

            loc_query = "ALTER TABLE `buy_ord_m`";
            loc_query += " ADD COLUMN `attachment_moto` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '무토주문개발건(첨부파일)',";
            loc_query += " ADD COLUMN `invoiceno_moto` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '무토주문개발건(송장번호)'";
            GVar.Db.ExecuteNonQuerySilent(loc_query);

            // ordnotice gets only the attachment column, in the same form as on the two
            // order-header tables.
            loc_query = "ALTER TABLE `ordnotice` ADD COLUMN `attachment_moto` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '무토주문개발건(첨부파일)'";
            GVar.Db.ExecuteNonQuerySilent(loc_query);
            #endregion

            #region 상세정보(delay)
            // Both detail tables get the same delay_remarks column, so sale lines and purchase
            // lines can each carry a delay schedule note of up to 100 characters.
            loc_query = "ALTER TABLE `sale_ord_d`";
            loc_query += " ADD COLUMN `delay_remarks` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '무토주문개발건(Delay일정)'";
            GVar.Db.ExecuteNonQuerySilent(loc_query);

            loc_query = "ALTER TABLE `buy_ord_d`";
            loc_query += " ADD COLUMN `delay_remarks` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '무토주문개발건(Delay일정)'";
            GVar.Db.ExecuteNonQuerySilent(loc_query);
            #endregion

            #region 목표매출관리
            // goalsale_moto stores a per-customer target sales amount as DOUBLE; existing
            // customers start at 0.
            loc_query = "ALTER TABLE `customers` ADD COLUMN `goalsale_moto` DOUBLE NOT NULL DEFAULT 0 COMMENT '무토주문개발건_목표매출금액'";
            GVar.Db.ExecuteNonQuerySilent(loc_query);
            #endregion

            // Returns true whatever happened above, so callers cannot use the value to tell
            // whether the columns now exist.
            return true;
        }

        /// <summary>
        /// Creates the godo5_ tables and adds their columns to existing tables, and the order of
        /// steps matters. godo5_key comes first because godo5_prod, godo5_sale_m, godo5_ord_m,
        /// godo5_cust and godo5_delivery all declare foreign keys to godo5_key.code, and MySQL
        /// refuses a foreign key to a table that does not exist yet. Likewise godo5_code must be
        /// created before its seed INSERT.
        /// </summary>
        private bool DbUpdate_Godo5Manage()
        {
            string loc_query = string.Empty;

            #region 고도몰5 인증키 관리
            // godo5_key holds one row per connected site, with its partner and API keys. Its
            // AUTO_INCREMENT code is the value every other godo5_ table stores as g5_kcode.
            loc_query = "";
            loc_query += "CREATE TABLE `godo5_key` (";
            loc_query += " `code` INT NOT NULL AUTO_INCREMENT COMMENT '고유번호',";
            loc_query += " `name` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '사이트명',";
            loc_query += " `partner_key` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '제휴사고유키',";
            loc_query += " `api_key` VARCHAR(200) NOT NULL DEFAULT '' COMMENT 'API승인키', ";
            // ccode and ocode are nullable and have no foreign key, so a site row can exist before
            // it is linked to a customer or branch, and the schema does not check that linked
            // codes exist.
            loc_query += " `ccode` INT(11) NULL DEFAULT NULL COMMENT '거래처코드',";
            loc_query += " `ocode` INT(11) NULL DEFAULT NULL COMMENT '지점코드',";
            // Per its comment, sync_type chooses whose unit price order sync uses: 0 for the
            // site's product price, 1 for the local product price.
            loc_query += " `sync_type` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '주문동기화구분(0:고도몰상품단가, 1:천년상품단가)',";
            loc_query += " PRIMARY KEY (`code`)";
            loc_query += " ) ENGINE=InnoDB CHARSET=utf8 COMMENT='고도몰5 인증키 관리'";
            GVar.Db.ExecuteNonQuerySilent(loc_query);
            #endregion

            #region 고도몰5 자체상품코드
            // godo5_code on product_m is nullable with no unique index, so several products may
            // share a code and any product may have none.
            loc_query = "";
            loc_query += "ALTER TABLE `product_m`";
            loc_query += " ADD COLUMN `godo5_code` VARCHAR(50) NULL DEFAULT NULL COMMENT '고도몰5 자체상품코드'";
            GVar.Db.ExecuteNonQuerySilent(loc_query);
            #endregion

            #region 고도몰5 상품 매핑 테이블
            // godo5_prod maps a local product (pcode to product_m.code) to a site's master and
            // option codes, and keeps the site's names, prices and tax flag alongside.
            loc_query = "";
            loc_query += "CREATE TABLE `godo5_prod` (";
            loc_query += " `g5_kcode` INT(11) NOT NULL COMMENT  '고도몰5코드',";
            loc_query += " `pcode` INT(11) NOT NULL COMMENT  '상품코드',";
            loc_query += " `g5_pmcode` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '고도몰5 마스터코드',";
            loc_query += " `g5_pdcode` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '고도몰5 옵션코드',";
            loc_query += " `g5_pname` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '고도몰5 상품명',";
            loc_query += " `g5_opname` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '고도몰5 옵션명',";
            loc_query += " `g5_goodsPrice` DOUBLE NOT NULL DEFAULT '0' COMMENT '판매가',";
            loc_query += " `g5_fixedPrice` DOUBLE NOT NULL DEFAULT '0' COMMENT '정가',";
            loc_query += " `g5_costPrice` DOUBLE NOT NULL DEFAULT '0' COMMENT '매입가',";
            loc_query += " `g5_optionPrice` DOUBLE NOT NULL DEFAULT '0' COMMENT '옵션가',";
            loc_query += " `g5_tax_yn` VARCHAR(10) NOT NULL DEFAULT '' COMMENT '고도몰5과면세구분',";
            // data_created has no default, so each INSERT has to supply it.
            loc_query += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            loc_query += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            // MySQL fills data_updated on insert and refreshes it whenever a row's values change,
            // so code need not set it.
            loc_query += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            loc_query += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            // The key spans site, product, master code and option code, so one product can map to
            // several options of one site. For example, site 1 and product 10 with master M1 and
            // options O1 and O2 give two rows, while a second 1/10/M1/O1 row is rejected.
            loc_query += " PRIMARY KEY (`g5_kcode`, `pcode`, `g5_pmcode`, `g5_pdcode`),";
            loc_query += " INDEX `fk_godo5_prod__g5_kcode` (`g5_kcode`),";
            loc_query += " INDEX `fk_godo5_prod__pcode` (`pcode`),";
            loc_query += " INDEX `idx_godo5_prod__g5_pmcode` (`g5_pmcode`),";
            loc_query += " INDEX `idx_godo5_prod__g5_pdcode` (`g5_pdcode`),";
            // Because of the cascades, deleting a godo5_key or product_m row deletes its mapping
            // rows, and a change to a referenced code is copied into g5_kcode or pcode here.
            loc_query += " CONSTRAINT `fk_godo5_prod__g5_kcode` FOREIGN KEY (`g5_kcode`) REFERENCES `godo5_key` (`code`) ON UPDATE CASCADE ON DELETE CASCADE,";
            loc_query += " CONSTRAINT `fk_godo5_prod__pcode` FOREIGN KEY (`pcode`) REFERENCES `product_m` (`code`) ON UPDATE CASCADE ON DELETE CASCADE";
            loc_query += " ) ENGINE=InnoDB CHARSET=utf8 COMMENT='고도몰5 상품 매핑 테이블'";
            GVar.Db.ExecuteNonQuerySilent(loc_query);
            #endregion

            #region 고도몰5 코드사전
            // godo5_code is a shared dictionary with no site column and no foreign key, so
            // deleting a godo5_key row leaves it untouched. cate_code groups codes by the field
            // named in remarks.
            loc_query = "";
            loc_query += "CREATE TABLE `godo5_code` (";
            loc_query += " `cate_code` INT(11) NOT NULL COMMENT '카테고리 코드',";
            loc_query += " `code` VARCHAR(50) NOT NULL COMMENT '코드',";
            loc_query += " `name` VARCHAR(100) NOT NULL COMMENT '코드명',";
            loc_query += " `remarks` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '비고',";
            // The key includes cate_code, so one code may appear in several categories: 'pc' is PC
            // in category 4 and credit card in category 6. A lookup therefore needs both values.
            loc_query += " PRIMARY KEY (`cate_code`, `code`)";
            loc_query += " ) ENGINE=InnoDB CHARSET=utf8 COMMENT='고도몰5 코드사전'";
            GVar.Db.ExecuteNonQuerySilent(loc_query);
            #endregion

            #region 고도몰5 주문번호 매핑 테이블
            // godo5_sale_m links a site order number to a local sales master row, so sale_m must
            // already exist with an indexed midx column before this foreign key can be created.
            loc_query = "";
            loc_query += "CREATE TABLE `godo5_sale_m` (";
            loc_query += " `g5_kcode` INT(11) NOT NULL COMMENT '고도몰5코드',";
            loc_query += " `midx` INT(11) NOT NULL COMMENT '마스터번호',";
            loc_query += " `orderNo` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '고도몰5 주문번호',";
            // orderNo is part of the key, so one midx can link several site order numbers: rows
            // (1, 500, 'A') and (1, 500, 'B') can coexist, while a repeat of either is rejected.
            loc_query += " PRIMARY KEY (`g5_kcode`, `midx`, `orderNo`),";
            loc_query += " CONSTRAINT `fk_godo5_sale_m__g5_kcode` FOREIGN KEY (`g5_kcode`) REFERENCES `godo5_key` (`code`) ON UPDATE CASCADE ON DELETE CASCADE,";
            loc_query += " CONSTRAINT `fk_godo5_sale_m__midx` FOREIGN KEY (`midx`) REFERENCES `sale_m` (`midx`) ON UPDATE CASCADE ON DELETE CASCADE";
            loc_query += " ) ENGINE=InnoDB CHARSET=utf8 COMMENT='매출 고도몰5 동기화'";
            GVar.Db.ExecuteNonQuerySilent(loc_query);

            // godo5_ord_m has the same shape as godo5_sale_m but points at sale_ord_m.midx, so
            // orders and sales records are linked to site orders separately.
            loc_query = "";
            loc_query += "CREATE TABLE `godo5_ord_m` (";
            loc_query += " `g5_kcode` INT(11) NOT NULL COMMENT '고도몰5코드',";
            loc_query += " `midx` INT(11) NOT NULL COMMENT '마스터번호',";
            loc_query += " `orderNo` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '고도몰5 주문번호',";
            loc_query += " PRIMARY KEY (`g5_kcode`, `midx`, `orderNo`),";
            loc_query += " CONSTRAINT `fk_godo5_ord_m__g5_kcode` FOREIGN KEY (`g5_kcode`) REFERENCES `godo5_key` (`code`) ON UPDATE CASCADE ON DELETE CASCADE,";
            loc_query += " CONSTRAINT `fk_godo5_ord_m__midx` FOREIGN KEY (`midx`) REFERENCES `sale_ord_m` (`midx`) ON UPDATE CASCADE ON DELETE CASCADE";
            loc_query += " ) ENGINE=InnoDB CHARSET=utf8 COMMENT='주문 고도몰5 동기화'";
            GVar.Db.ExecuteNonQuerySilent(loc_query);
            #endregion

            #region 고도몰 거래처 매핑 테이블
            // godo5_cust maps site buyers to local customers under a surrogate AUTO_INCREMENT
            // code. Only code is unique, so the same orderer name, member number or member id may
            // appear in several rows; lookups go through the plain indexes below.
            loc_query = "";
            loc_query += "CREATE TABLE `godo5_cust` (";
            loc_query += " `code` INT(11) NOT NULL AUTO_INCREMENT COMMENT '고유번호',";
            loc_query += " `ccode` INT(11) NOT NULL COMMENT '거래처코드',";
            loc_query += " `g5_kcode` INT(11) NOT NULL COMMENT '고도몰5코드',";
            loc_query += " `ordername` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '고도몰5 주문자명',";
            loc_query += " `memno` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '고도몰5 회원번호',";
            loc_query += " `memid` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '고도몰5 회원아이디',";
            loc_query += " PRIMARY KEY (`code`),";
            loc_query += " INDEX `fk_godo5_cust__ccode` (`ccode`),";
            loc_query += " INDEX `fk_godo5_cust__g5_kcode` (`g5_kcode`),";
            loc_query += " INDEX `idx_godo5_cust__ordername` (`ordername`),";
            loc_query += " INDEX `idx_godo5_cust__memno` (`memno`),";
            loc_query += " INDEX `idx_godo5_cust__memid` (`memid`),";
            // Deleting a customer or a site deletes that customer's or site's mapping rows.
            loc_query += " CONSTRAINT `fk_godo5_cust__ccode` FOREIGN KEY (`ccode`) REFERENCES `customers` (`code`) ON UPDATE CASCADE ON DELETE CASCADE,";
            loc_query += " CONSTRAINT `fk_godo5_cust__g5_kcode` FOREIGN KEY (`g5_kcode`) REFERENCES `godo5_key` (`code`) ON UPDATE CASCADE ON DELETE CASCADE";
            loc_query += " ) ENGINE=InnoDB CHARSET=utf8 COMMENT='고도몰 거래처 매핑 테이블'";
            GVar.Db.ExecuteNonQuerySilent(loc_query);
            #endregion

            #region 고도몰5 배송업체
            // godo5_delivery keeps each site's own delivery company codes; unlike godo5_code it is
            // keyed by site and gets no seed rows here.
            loc_query = "";
            loc_query += "CREATE TABLE `godo5_delivery` (";
            loc_query += " `g5_kcode` INT(11) NOT NULL COMMENT '고도몰5코드',";
            loc_query += " `code` VARCHAR(50) NOT NULL COMMENT '코드',";
            loc_query += " `name` VARCHAR(100) NOT NULL COMMENT '코드명',";
            loc_query += " `remarks` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '비고',";
            // With g5_kcode in the key, two sites may use the same delivery code under different
            // names.
            loc_query += " PRIMARY KEY (`g5_kcode`, `code`),";
            loc_query += " INDEX `fk_godo5_delivery__g5_kcode` (`g5_kcode`),";
            loc_query += " CONSTRAINT `fk_godo5_delivery__g5_kcode` FOREIGN KEY (`g5_kcode`) REFERENCES `godo5_key` (`code`) ON UPDATE CASCADE ON DELETE CASCADE";
            loc_query += " ) ENGINE=InnoDB CHARSET=utf8 COMMENT='고도몰5 배송업체'";
            GVar.Db.ExecuteNonQuerySilent(loc_query);
            #endregion

            #region 고도몰5 코드사전 기본값
            // The seed rows go in as one multi-row INSERT. On InnoDB, if any (cate_code, code)
            // pair already exists, MySQL rejects the whole statement and adds none of the rows. A
            // rerun therefore duplicates nothing, but a new code added to this list would not be
            // inserted on an already-seeded database.
            loc_query = "";
            loc_query += "INSERT INTO `godo5_code` (`cate_code`, `code`, `name`, `remarks`)";
            loc_query += " VALUES";
            // The remarks name the field each category serves: 0 dateType, 1 orderStatus, 2
            // orderChannel, 3 searchType, 4 orderTypeFl, 5 firstSaleFl, 6 settleKind, 7
            // deliveryFixFl.
            loc_query += " (0, 'modify', '수정일', 'dateType 코드값'),";
            loc_query += " (0, 'order', '주문일', 'dateType 코드값'),";
            loc_query += " (1, 'b1', '반품접수', 'orderStatus 코드값'),";
            // Names are not unique within a category: 'b2' and 'e2' both carry the same label, so
            // status mapping has to go by code, not by name.
            loc_query += " (1, 'b2', '반송중', 'orderStatus 코드값'),";
            loc_query += " (1, 'b3', '반품보류', 'orderStatus 코드값'),";
            loc_query += " (1, 'b4', '반품회수완료', 'orderStatus 코드값'),";
            loc_query += " (1, 'c1', '자동취소', 'orderStatus 코드값'),";
            loc_query += " (1, 'c2', '품절취소', 'orderStatus 코드값'),";
            loc_query += " (1, 'c3', '관리자취소', 'orderStatus 코드값'),";
            loc_query += " (1, 'c4', '고객취소요청', 'orderStatus 코드값'),";
            loc_query += " (1, 'd1', '배송중', 'orderStatus 코드값'),";
            loc_query += " (1, 'd2', '배송완료', 'orderStatus 코드값'),";
            loc_query += " (1, 'e1', '교환접수', 'orderStatus 코드값'),";
            loc_query += " (1, 'e2', '반송중', 'orderStatus 코드값'),";
            loc_query += " (1, 'e3', '재배송중', 'orderStatus 코드값'),";
            loc_query += " (1, 'e4', '교환보류', 'orderStatus 코드값'),";
            loc_query += " (1, 'e5', '교환완료', 'orderStatus 코드값'),";
            loc_query += " (1, 'f1', '결제시도', 'orderStatus 코드값'),";
            loc_query += " (1, 'f2', '고객결제중단', 'orderStatus 코드값'),";
            loc_query += " (1, 'f3', '결제실패', 'orderStatus 코드값'),";
            loc_query += " (1, 'g1', '상품준비중', 'orderStatus 코드값'),";
            loc_query += " (1, 'g2', '구매발주', 'orderStatus 코드값'),";
            loc_query += " (1, 'g3', '상품입고', 'orderStatus 코드값'),";
            loc_query += " (1, 'g4', '상품출고', 'orderStatus 코드값'),";
            loc_query += " (1, 'o1', '입금대기', 'orderStatus 코드값'),";
            loc_query += " (1, 'p1', '결제완료', 'orderStatus 코드값'),";
            loc_query += " (1, 'r1', '환불접수', 'orderStatus 코드값'),";
            loc_query += " (1, 'r2', '환불보류', 'orderStatus 코드값'),";
            loc_query += " (1, 'r3', '환불완료', 'orderStatus 코드값'),";
            loc_query += " (1, 's1', '구매확정', 'orderStatus 코드값'),";
            loc_query += " (1, 'z1', '추가입금대기', 'orderStatus 코드값'),";
            loc_query += " (1, 'z2', '추가결제완료', 'orderStatus 코드값'),";
            loc_query += " (1, 'z3', '추가배송중', 'orderStatus 코드값'),";
            loc_query += " (1, 'z4', '추가배송완료', 'orderStatus 코드값'),";
            loc_query += " (1, 'z5', '교환추가완료', 'orderStatus 코드값'),";
            loc_query += " (2, 'naverpay', '네이버페이 주문', 'orderChannel 코드값'),";
            loc_query += " (2, 'payco', '페이코 주문', 'orderChannel 코드값'),";
            loc_query += " (2, 'shop', '쇼핑몰 주문', 'orderChannel 코드값'),";
            loc_query += " (3, 'orderCellPhone', '주문자 휴대폰번호', 'searchType 코드값'),";
            loc_query += " (3, 'orderPhone', '주문자 전화번호', 'searchType 코드값'),";
            loc_query += " (3, 'receiverCellPhone', '수령자 휴대폰번호', 'searchType 코드값'),";
            loc_query += " (3, 'receiverPhone', '수령자 전화번호', 'searchType 코드값'),";
            loc_query += " (4, 'mobile', '모바일', 'orderTypeFl 코드값'),";
            loc_query += " (4, 'pc', 'PC', 'orderTypeFl 코드값'),";
            loc_query += " (4, 'write', '수기', 'orderTypeFl 코드값'),";
            // firstSaleFl has only the 'y' row.
            loc_query += " (5, 'y', '첫구매', 'firstSaleFl 코드값'),";
            loc_query += " (6, 'eb', '에스크로 계좌이체', 'settleKind 코드값'),";
            loc_query += " (6, 'ec', '에스크로 신용카드', 'settleKind 코드값'),";
            loc_query += " (6, 'ev', '에스크로 가상계좌', 'settleKind 코드값'),";
            loc_query += " (6, 'fa', '간편결제 무통장입금', 'settleKind 코드값'),";
            loc_query += " (6, 'fb', '간편결제 계좌이체', 'settleKind 코드값'),";
            loc_query += " (6, 'fc', '간편결제 신용카드', 'settleKind 코드값'),";
            loc_query += " (6, 'fh', '간편결제 휴대폰', 'settleKind 코드값'),";
            loc_query += " (6, 'fp', '간편결제 포인트', 'settleKind 코드값'),";
            loc_query += " (6, 'fv', '간편결제 가상계좌', 'settleKind 코드값'),";
            loc_query += " (6, 'gb', '무통장 입금', 'settleKind 코드값'),";
            loc_query += " (6, 'gd', '예치금', 'settleKind 코드값'),";
            loc_query += " (6, 'gm', '마일리지', 'settleKind 코드값'),";
            loc_query += " (6, 'gr', '기타', 'settleKind 코드값'),";
            loc_query += " (6, 'gz', '전액할인', 'settleKind 코드값'),";
            loc_query += " (6, 'pb', '계좌이체', 'settleKind 코드값'),";
            loc_query += " (6, 'pc', '신용카드', 'settleKind 코드값'),";
            loc_query += " (6, 'ph', '휴대폰', 'settleKind 코드값'),";
            loc_query += " (6, 'pv', '가상계좌', 'settleKind 코드값'),";
            loc_query += " (7, 'count', '수량별', 'deliveryFixFl 코드값'),";
            loc_query += " (7, 'fixed', '고정', 'deliveryFixFl 코드값'),";
            loc_query += " (7, 'free', '무료', 'deliveryFixFl 코드값'),";
            loc_query += " (7, 'price', '가격별', 'deliveryFixFl 코드값'),";
            loc_query += " (7, 'weight', '무게별', 'deliveryFixFl 코드값')";
            GVar.Db.ExecuteNonQuerySilent(loc_query);
            #endregion

            #region 건별관련 추가정보
            // These sale_ord_d columns hold the site order master and detail numbers and the site
            // key as plain text. They have no foreign key to godo5_key, so the cascades above
            // never clear them.
            loc_query = "ALTER TABLE `sale_ord_d`";
            loc_query += " ADD COLUMN `godo5_orderno_mast` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '고도몰5 주문마스터번호',";
            loc_query += " ADD COLUMN `godo5_orderno_det` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '고도몰5 주문디테일번호',";
            loc_query += " ADD COLUMN `godo5_key_c` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '고도몰5 사이트 키값'";
            GVar.Db.ExecuteNonQuerySilent(loc_query);
            #endregion

            // Returns true whatever happened above, as DbUpdate_AllalorManage does.
            return true;
        }

        /// <summary>
        /// Creates the invoice number table, then adds a per-line invoice column to the sale and
        /// purchase detail tables. The invoice table has no foreign key to any order table, so
        /// nothing in the schema ties an invoice row to an order line.
        /// </summary>
        private bool DbUpdate_Ilogen()
        {
            string loc_query = string.Empty;

            #region 로젠택배 송장번호
            // invoice is the primary key, so each invoice number is stored once and is at most 20
            // characters. Every other text column defaults to '', so a row can be inserted with
            // just the number.
            loc_query = "CREATE TABLE `ilogen_invoice` (";
            loc_query += " `invoice` VARCHAR(20) NOT NULL DEFAULT '' COMMENT '송장번호',";
            // Per its comment, useyn is 0 for unused, 1 for being issued and 2 for used. Its index
            // lets a query such as WHERE useyn = 0 find unused numbers without scanning the table.
            loc_query += " `useyn` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '사용여부(0:미사용, 1:발행중, 2:사용완료)',";
            loc_query += " `sndCustNm` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '송화인명',";
            loc_query += " `sndTelNo` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '송)연락처',";
            loc_query += " `sndHandNo` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '송)휴대폰',";
            loc_query += " `sndZipCd` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '송)하인우편번호',";
            loc_query += " `sndZipSeq` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '송)우편일련변호',";
            loc_query += " `sndCustAddr1` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '송)주소1',";
            loc_query += " `sndCustAddr2` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '송)주소2',";
            loc_query += " `rcvCustNm` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '수하인명',";
            loc_query += " `rcvTelNo` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '수)전화',";
            loc_query += " `rcvHandNo` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '수)휴대폰',";
            loc_query += " `rcvZipCd` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '수)우편번호',";
            loc_query += " `rcvZipSeq` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '수)우편일련번호',";
            loc_query += " `rcvCustAddr1` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '수)주소1',";
            loc_query += " `rcvCustAddr2` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '수)주소2',";
            loc_query += " `goodsNm` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '상품명',";
            loc_query += " `a1` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '도착점코드',";
            loc_query += " `a2` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '읍면동',";
            loc_query += " `a3` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '분류코드',";
            loc_query += " `a4` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '우편번호',";
            loc_query += " `a5` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '제주지역여부',";
            loc_query += " `a6` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '해운지역여부',";
            loc_query += " `a7` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '산간지역여부',";
            loc_query += " `freightcode` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '운임코드',";
            // takeDt is stored as text, not as a date type, while takesn is an integer that, per
            // its comment, counts entries within a reception date.
            loc_query += " `takeDt` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '접수일자',";
            loc_query += " `remarks` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '비고',";
            // Per their comments, the _Real columns hold the receiver name and phone numbers with
            // asterisks removed, kept beside rcvCustNm, rcvTelNo and rcvHandNo.
            loc_query += " `rcvCustNm_Real` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '수하인명(별표제거)',";
            loc_query += " `rcvTelNo_Real` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '수)전화(별표제거)',";
            loc_query += " `rcvHandNo_Real` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '수)휴대폰(별표제거)',";
            // goodscnt is a text column, so summing or comparing quantities numerically needs a
            // cast.
            loc_query += " `goodscnt` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '상품수량',";
            loc_query += " `takesn` INT(11) NOT NULL DEFAULT '0' COMMENT '접수일자기준순번',";
            loc_query += " `salesnm` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '배송영업소명',";
            loc_query += " `bran_cd` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '송하인지점코드',";
            loc_query += " `bran_nm` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '송하인지점명',";
            loc_query += " `sales_cd` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '송하인영업소코드',";
            loc_query += " `sales_nm` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '송하인영업소정보',";
            // shipcharge is the only floating-point column in this table and defaults to 0.
            loc_query += " `shipcharge` DOUBLE NOT NULL DEFAULT '0' COMMENT '배송비',";
            loc_query += " PRIMARY KEY (`invoice`),";
            loc_query += " INDEX `idx_ilogen_invoice__useyn` (`useyn`)";
            loc_query += " ) ENGINE=InnoDB CHARSET=utf8 COMMENT='로젠택배 송장번호'";
            GVar.Db.ExecuteNonQuerySilent(loc_query);
            #endregion

            #region 각 건별 정보에 송장번호_상세 추가
            // invoiceno_det_moto gives each detail line its own invoice number, next to the
            // header-level invoiceno_moto that DbUpdate_AllalorManage adds. Each table gets its
            // own statement, so one being rejected does not stop the other.
            loc_query = "ALTER TABLE `sale_ord_d`";
            loc_query += " ADD COLUMN `invoiceno_det_moto` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '무토주문개발건(송장번호)'";
            GVar.Db.ExecuteNonQuerySilent(loc_query);

            loc_query = "ALTER TABLE `buy_ord_d`";
            loc_query += " ADD COLUMN `invoiceno_det_moto` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '무토주문개발건(송장번호)'";
            GVar.Db.ExecuteNonQuerySilent(loc_query);
            #endregion

            // Returns true whatever happened above, as the other two methods do.
            return true;
        }
    }
}
