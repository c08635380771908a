/*
 * Schema-upgrade steps for the add-on registration window; each builds MySQL DDL text and runs it
 * through GVar.Db.ExecuteNonQuerySilent. They add tables for serial tracking, shipment
 * confirmation, storehouse racks, card-settlement links, expiry dates and bundle discounts, and
 * add columns to product, sale, purchase and estimate tables. Each method reuses one sql variable
 * and runs its statements in written order. Several tables declare foreign keys to product_m,
 * offices, storehouses or sale_d, so those tables must already exist. Some steps also register
 * permission entries through UpdateAuthorityItem, and each method returns true without checking
 * any statement's outcome.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MjLib;
using MjLib.ZipCode;
using MjWpfControls;
using MjWpfForms;
using MjWpfForms.ZipCode;
using TorreVex.Ucs;

namespace TorreVex {
    public partial class AddonRegisterWindow : Window {

        // 시리얼 데이터베이스 변경점
        private bool DbUpdate_Serial() {
            String sql = String.Empty;

            // Serial master: one row per serial number per product, holding the last known office
            // and storehouse codes. It has to be created before serial_d, whose foreign key points
            // at serial_m.midx.
            sql  = "CREATE TABLE `serial_m` (";
            sql += "\t`midx` INT(11) NOT NULL AUTO_INCREMENT COMMENT '마스터번호',";
            sql += "\t`serialno` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '시리얼번호' COLLATE 'utf8_general_ci',";
            sql += "\t`pcode` INT(11) NOT NULL COMMENT '상품코드',";
            sql += "\t`ocode` INT(11) NOT NULL DEFAULT '1' COMMENT '마지막 지점코드',";
            sql += "\t`scode` INT(11) NOT NULL DEFAULT '1' COMMENT '마지막 창고코드',";
            // out_yn tracks the current state: 0 means held in storage and 1 means shipped out.
            // Each movement itself is recorded in serial_d.
            sql += "\t`out_yn` TINYINT(1) NOT NULL DEFAULT '0' COMMENT '현보관상태{0:보관, 1:출고}',";
            // The same master table also carries expiry-date entries: type 0 marks a serial and
            // type 1 an expiry date.
            sql += "\t`type` INT(11) NULL DEFAULT '0' COMMENT '0:시리얼, 1:유통기한',";
            sql += "\t`creator` INT(11) NULL DEFAULT '0' COMMENT '생성자',";
            sql += "\t`temp` INT(11) NULL DEFAULT '-1',";
            sql += "\t`lotno` VARCHAR(50) NULL DEFAULT NULL COMMENT '로트번호' COLLATE 'utf8_general_ci',";
            sql += "\tPRIMARY KEY (`midx`) USING BTREE,";
            sql += "\tINDEX `idx_serial_m__serialno` (`serialno`) USING BTREE,";
            sql += "\tINDEX `fk_serial_m__pcode` (`pcode`) USING BTREE,";
            sql += "\tINDEX `fk_serial_m__ocode` (`ocode`) USING BTREE,";
            sql += "\tINDEX `fk_serial_m__scode` (`scode`) USING BTREE,";
            sql += "\tINDEX `fk_serial_m__lotno` (`lotno`) USING BTREE,";
            // ON DELETE RESTRICT means a product, office or storehouse that still has serial rows
            // cannot be deleted. ON UPDATE CASCADE means that renumbering a storehouse, for
            // example from code 3 to 5, rewrites scode in these rows.
            sql += "\tCONSTRAINT `fk_serial_m__pcode` FOREIGN KEY (`pcode`) REFERENCES `product_m` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            sql += "\tCONSTRAINT `fk_serial_m__ocode` FOREIGN KEY (`ocode`) REFERENCES `offices` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            sql += "\tCONSTRAINT `fk_serial_m__scode` FOREIGN KEY (`scode`) REFERENCES `storehouses` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT";
            sql += ")";
            sql += "COMMENT='시리얼 마스터'";
            sql += "COLLATE='utf8_general_ci'";
            sql += "ENGINE=InnoDB";

            GVar.Db.ExecuteNonQuerySilent(sql);

            // Serial detail: one row per movement of a serial, linked back to the master by midx
            // and to the slip that caused it.
            sql  = "CREATE TABLE `serial_d` (";
            sql += "\t`midx` INT(11) NOT NULL COMMENT '마스터번호',";
            sql += "\t`seq` INT(11) NOT NULL COMMENT '시리얼 처리순번',";
            sql += "\t`ocode` INT(11) NOT NULL DEFAULT '1' COMMENT '지점코드',";
            sql += "\t`scode` INT(11) NOT NULL DEFAULT '1' COMMENT '창고코드',";
            sql += "\t`ccode` INT(11) NOT NULL DEFAULT '-1' COMMENT '거래처코드' COLLATE 'utf8_general_ci',";
            // slip_type uses the codes in the column comment. Codes 1 to 5 are receipts such as
            // purchase or sales return, 12 to 16 are issues such as sale or purchase return, and
            // 20 and 21 are storehouse transfer and after-service.
            sql += "\t`slip_type` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '전표구분{0:임의생성, 1:기초재고, 2:매입, 3:재고조정입고, 4:생산입고, 5:매출반품, 12:매출, 13:재고조정출고, 14:생산출고, 15:매입반품, 16:폐기(추후예정), 20:창고이동, 21:A/S}',";
            sql += "\t`slip_midx` INT(11) NOT NULL COMMENT '전표마스터번호',";
            sql += "\t`slip_seq` INT(11) NOT NULL DEFAULT '0' COMMENT '전표순번',";
            sql += "\t`data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            sql += "\t`data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            // seq has no default and no auto-increment, so the inserting code must supply it. For
            // example, master 7 with three movements holds rows (7,1), (7,2) and (7,3), and a
            // repeated pair is rejected by the key.
            sql += "\tPRIMARY KEY (`midx`, `seq`) USING BTREE,";
            sql += "\tINDEX `idx_serial_d__slip_midx` (`slip_midx`) USING BTREE,";
            sql += "\tINDEX `idx_serial_d__slip_seq` (`slip_seq`) USING BTREE,";
            sql += "\tINDEX `fk_serial_d__ocode` (`ocode`) USING BTREE,";
            sql += "\tINDEX `fk_serial_d__scode` (`scode`) USING BTREE,";
            // Deleting a serial_m row removes all of its detail rows through this cascade, so the
            // history never outlives its master.
            sql += "\tCONSTRAINT `fk_serial_d__midx` FOREIGN KEY (`midx`) REFERENCES `serial_m` (`midx`) ON UPDATE CASCADE ON DELETE CASCADE,";
            sql += "\tCONSTRAINT `fk_serial_d__ocode` FOREIGN KEY (`ocode`) REFERENCES `offices` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            sql += "\tCONSTRAINT `fk_serial_d__scode` FOREIGN KEY (`scode`) REFERENCES `storehouses` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT";
            sql += ")";
            sql += "COMMENT='시리얼 디테일'";
            sql += "COLLATE='utf8_general_ci'";
            sql += "ENGINE=InnoDB";

            GVar.Db.ExecuteNonQuerySilent(sql);

            // Existing products receive 0 through the column default, which leaves serial handling
            // off until a product is switched to 1.
            sql = "ALTER TABLE `product_m`";
            sql += " ADD COLUMN `use_serial` TINYINT(1) NOT NULL DEFAULT '0' COMMENT '시리얼 사용여부(0:사용안함 1: 사용)'";

            GVar.Db.ExecuteNonQuerySilent(sql);

            return true;
        }

        // 출고확정 테이블 신설로 인한 데이터베이스 변경점
        private bool DbUpdate_SaleOutResult() {
            String sql = String.Empty;

            // sale_out uses the same (midx, seq) key as a sale_d line, so each sale detail line
            // can be confirmed as shipped at most once.
            sql  = "CREATE TABLE `sale_out` (";
            sql += " `midx` INT(11) NOT NULL COMMENT '마스터번호',";
            sql += " `seq` INT(11) NOT NULL COMMENT '디테일순번',";
            sql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            sql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            sql += " PRIMARY KEY(`midx`, `seq`),";
            // The composite foreign key requires sale_d to have an index on (midx, seq). Deleting
            // or renumbering a sale line removes or follows its confirmation row.
            sql += " CONSTRAINT `fk_sale_out__midx_seq` FOREIGN KEY(`midx`, `seq`) REFERENCES `sale_d` (`midx`, `seq`) ON UPDATE CASCADE ON DELETE CASCADE";
            sql += " ) ENGINE = InnoDB COLLATE = 'utf8_general_ci' COMMENT = '출고확정[주문개발]'";

            GVar.Db.ExecuteNonQuerySilent(sql);

            // 권한 등록
            this.UpdateAuthorityItem("SaleOutFix", "거래명세서출고확정", 0);
            // Both permission entries pass 0 as the third argument, whereas the registration in
            // DbUpdate_Ixradex passes 90.
            this.UpdateAuthorityItem("SaleOutCancle", "거래명세서출고취소", 0);
            return true;
        }

        private bool DbUpdate_WMS() {
            // Racks belong to a storehouse. rack_no is generated, while rack_code and rack_name
            // come from the user.
            String sql = "CREATE TABLE `storehouse_racks` (";
            sql += "  `rack_no`   INT          NOT NULL AUTO_INCREMENT COMMENT '렉번호',";
            sql += "  `scode`     INT          NOT NULL COMMENT '창고코드',";
            sql += "  `rack_code` VARCHAR(50)  NOT NULL COMMENT '렉코드',";
            sql += "  `rack_name` VARCHAR(50)  NOT NULL COMMENT '렉명칭',";
            sql += "  `hidden`       TINYINT(1)   NOT NULL DEFAULT '0' COMMENT '자료종결',";
            sql += "  `remarks`      VARCHAR(100) NOT NULL DEFAULT ''  COMMENT '비고',";
            sql += "  `data_created`   DATETIME     NOT NULL             COMMENT '자료등록일시',";
            sql += "  `data_creator`   INT          NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            // MySQL sets data_updated itself on insert and on every row change, so callers do not
            // write it. data_updater still has to be supplied by the caller.
            sql += "  `data_updated`   TIMESTAMP    NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            sql += "  `data_updater`   INT          NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            sql += "  PRIMARY KEY (`rack_no`),";
            sql += "  INDEX `idx_storehouse_racks__scode` (`scode`),";
            // Unlike the RESTRICT links elsewhere in this file, deleting a storehouse also deletes
            // all of its racks.
            sql += "  CONSTRAINT `fk_storehouse_racks__scode` FOREIGN KEY (`scode`) REFERENCES `storehouses` (`code`) ON UPDATE CASCADE ON DELETE CASCADE";
            sql += ") ENGINE=InnoDB CHARSET=utf8 COMMENT='창고 렉'";
            GVar.Db.ExecuteNonQuerySilent(sql);
            return true;
        }

        private bool DbUpdate_AutoCRCardRecv() {

            String sql = String.Empty;

            // 신용카드자동정산 관련 테이블
            sql = "CREATE TABLE `recv_cashbook` (";
            // Links cash-book entries to card-settlement records. input2_type marks whether a row
            // came from a settlement deposit (1) or a settlement fee (2).
            sql += " `rcode`        INT      NOT NULL DEFAULT '0' COMMENT '입출금코드',";
            sql += " `rpart`        TINYINT  NOT NULL DEFAULT '0' COMMENT '입출구분(0 = 출금, 1 = 입금)',";
            sql += " `cbcode`        INT      NOT NULL DEFAULT '0' COMMENT '경비코드',";
            sql += " `input2_type`  TINYINT  NOT NULL DEFAULT '0' COMMENT '입력경로(0 = 미정, 1 = 신용카드정산 입금, 2 = 신용카드정산 수수료',";
            sql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            sql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            // The three-part key lets one rcode appear once as a withdrawal (rpart 0) and once as
            // a deposit (rpart 1) for each cbcode, but never twice with the same combination.
            sql += " PRIMARY KEY(`rcode`, `rpart`, `cbcode`)";
            sql += " )ENGINE = InnoDB COLLATE = 'utf8_general_ci' COMMENT = '신용카드자동정산'";


            GVar.Db.ExecuteNonQuerySilent(sql);


            return true;
        }

        private bool DbUpdate_Ixradex() {
            String sql = String.Empty;

            sql = "";
            // Both columns are added in a single ALTER statement, so they arrive together.
            // Existing sale_m rows get 0, which means not on a delivery list and order 0.
            sql += "ALTER TABLE `sale_m`";
            sql += " ADD COLUMN `delivery_yn` TINYINT(1) NOT NULL DEFAULT '0' COMMENT '가나상사 주문개발(배송목록여부)',";
            sql += " ADD COLUMN `delivery_order` INT(11) NOT NULL DEFAULT '0' COMMENT '가나상사 주문개발(배송목록순번)'";
            GVar.Db.ExecuteNonQuerySilent(sql);

            // Registers the permission entry for the delivery-list screen under the key
            // IxradexDeliveryListManageUC, with 90 as the third argument.
            this.UpdateAuthorityItem("IxradexDeliveryListManageUC", "배송목록관리", 90);

            return true;
        }

        private bool DbUpdate_expirationDate() {
            String sql = String.Empty;

            // Expiry-date records follow the same slip linkage as serial_d: slip type, slip master
            // number and slip sequence.
            sql = "CREATE TABLE `expirydate` (";
            sql += "\t`midx` INT(11) NOT NULL AUTO_INCREMENT COMMENT '마스터번호',";
            sql += "\t`expiry_date` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '유통기한' COLLATE 'utf8_general_ci',";
            sql += "\t`pcode` INT(11) NOT NULL COMMENT '상품코드',";
            sql += "\t`ocode` INT(11) NOT NULL DEFAULT '1' COMMENT '지점코드',";
            sql += "\t`scode` INT(11) NOT NULL DEFAULT '1' COMMENT '창고코드',";
            // ccode defaults to 1 here, while serial_d uses -1 for the same customer column.
            sql += "\t`ccode` INT(11) NOT NULL DEFAULT '1' COMMENT '거래처코드',";
            sql += "\t`slip_type` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '전표구분',";
            sql += "\t`slip_midx` INT(11) NOT NULL COMMENT '전표마스터번호',";
            sql += "\t`slip_seq` INT(11) NOT NULL DEFAULT '0' COMMENT '전표순번',";
            sql += "   `data_created` DATETIME NOT NULL COMMENT '자료 생성일시',";
            // data_updated is maintained by MySQL on every change, as in storehouse_racks.
            sql += "   `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료 수정일시',";
            sql += "\tPRIMARY KEY (`midx`) USING BTREE,";
            sql += "\tINDEX `idx_expirydate__expiry_date` (`expiry_date`) USING BTREE,";
            sql += "\tINDEX `fk_expirydate__pcode` (`pcode`) USING BTREE,";
            sql += "\tINDEX `fk_expirydate__ocode` (`ocode`) USING BTREE,";
            sql += "\tINDEX `fk_expirydate__scode` (`scode`) USING BTREE,";
            sql += "\tCONSTRAINT `fk_expirydate__pcode` FOREIGN KEY (`pcode`) REFERENCES `product_m` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            sql += "\tCONSTRAINT `fk_expirydate__ocode` FOREIGN KEY (`ocode`) REFERENCES `offices` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            sql += "\tCONSTRAINT `fk_expirydate__scode` FOREIGN KEY (`scode`) REFERENCES `storehouses` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT";
            sql += ")";
            sql += "COMMENT='유통기한'";
            sql += "COLLATE='utf8_general_ci'";
            sql += "ENGINE=InnoDB";

            GVar.Db.ExecuteNonQuerySilent(sql);

            return true;
        }

        private bool DbUpdate_BundleDisCount() {
            String sql = String.Empty;

            // Bundle-discount header: an original-product quantity, a discount-product quantity, a
            // price, and an optional date range. Both dates are nullable and default to NULL.
            sql = "CREATE TABLE `bundle_discount_m` (";
            sql += "\t`midx` INT(11) NOT NULL AUTO_INCREMENT COMMENT '마스터번호',";
            sql += "\t`qty` DOUBLE NOT NULL DEFAULT '0' COMMENT '원상품수량',";
            sql += "\t`discount_qty` DOUBLE NOT NULL DEFAULT '0' COMMENT '할인상품수량',";
            sql += "\t`price` DOUBLE NOT NULL DEFAULT '0' COMMENT '단가',";
            sql += "\t`name` VARCHAR(100) NULL DEFAULT '' COMMENT '할인이름' COLLATE 'utf8_general_ci',";
            sql += "\t`start_date` DATE NULL DEFAULT NULL COMMENT '시작날짜',";
            sql += "\t`end_date` DATE NULL DEFAULT NULL COMMENT '종료날짜',";
            // The trailing spaces after ')' and after each option keep the table options apart in
            // the concatenated text.
            sql += "\tPRIMARY KEY (`midx`) USING BTREE";
            sql += ") ";
            sql += "COMMENT='묶음할인 마스터' ";
            sql += "COLLATE='utf8_general_ci' ";
            sql += "ENGINE=InnoDB";

            GVar.Db.ExecuteNonQuerySilent(sql);

            // Detail lines list the products in a bundle and must be created after
            // bundle_discount_m because of the midx foreign key.
            sql = "CREATE TABLE `bundle_discount_d` (";
            sql += "\t`midx` INT(11) NOT NULL COMMENT '마스터번호',";
            // seq defaults to 0 and is part of the key, so a second line inserted without an
            // explicit seq under the same midx would clash with the first.
            sql += "\t`seq` INT(11) NOT NULL DEFAULT '0' COMMENT '순번',";
            sql += "\t`pcode` INT(11) NOT NULL COMMENT '상품코드',";
            sql += "\t`pname` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '상품명' COLLATE 'utf8_general_ci',";
            sql += "\t`price` DOUBLE NOT NULL DEFAULT '0' COMMENT '상품가격',";
            sql += "\tPRIMARY KEY (`midx`, `seq`) USING BTREE,";
            sql += "\tINDEX `fk_bundle_discount_d__pcode` (`pcode`) USING BTREE,";
            // Deleting a bundle header removes its product lines, while a product that appears in
            // any bundle line cannot be deleted.
            sql += "\tCONSTRAINT `fk_bundle_discount_d__midx` FOREIGN KEY (`midx`) REFERENCES `bundle_discount_m` (`midx`) ON UPDATE CASCADE ON DELETE CASCADE,";
            sql += "\tCONSTRAINT `fk_bundle_discount_d__pcode` FOREIGN KEY (`pcode`) REFERENCES `product_m` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT";
            sql += ") ";
            sql += "COMMENT='묶음할인 디테일' ";
            sql += "COLLATE='utf8_general_ci' ";
            sql += "ENGINE=InnoDB";

            GVar.Db.ExecuteNonQuerySilent(sql);

            return true;
        }

        private bool DbUpdate_Melsavia() {
            String sql = String.Empty;

            sql = "";
            // Adds three delivery-report columns to sale_m in one statement. Existing rows start
            // at 0, meaning not printed, bundle 0 and order 0.
            sql += "ALTER TABLE `sale_m`";
            sql += " ADD COLUMN `delprint_yn` TINYINT(1) NOT NULL DEFAULT '0' COMMENT '다라상사 주문개발(배송보고서출력여부)',";
            sql += " ADD COLUMN `delprint_bundle` INT(11) NOT NULL DEFAULT '0' COMMENT '다라상사 주문개발(배송목록묶음번호)',";
            sql += " ADD COLUMN `delprint_order` INT(11) NOT NULL DEFAULT '0' COMMENT '다라상사 주문개발(배송목록순번)'";
            GVar.Db.ExecuteNonQuerySilent(sql);


            return true;
        }

        private bool DbUpdate_BoxPrice() {
            String sql = String.Empty;

            // The same box_price column is added to five detail tables in turn: sale, sale order,
            // purchase, purchase order and estimate. Each ALTER is a separate statement, and
            // existing lines get a box price of 0.
            sql = "ALTER TABLE `sale_d`";
            sql += " ADD COLUMN `box_price` DOUBLE NOT NULL DEFAULT '0' COMMENT '박스단가'";
            GVar.Db.ExecuteNonQuerySilent(sql);

            sql = "ALTER TABLE `sale_ord_d`";
            sql += " ADD COLUMN `box_price` DOUBLE NOT NULL DEFAULT '0' COMMENT '박스단가'";
            GVar.Db.ExecuteNonQuerySilent(sql);

            sql = "ALTER TABLE `buy_d`";
            sql += " ADD COLUMN `box_price` DOUBLE NOT NULL DEFAULT '0' COMMENT '박스단가'";
            GVar.Db.ExecuteNonQuerySilent(sql);

            sql = "ALTER TABLE `buy_ord_d`";
            sql += " ADD COLUMN `box_price` DOUBLE NOT NULL DEFAULT '0' COMMENT '박스단가'";
            GVar.Db.ExecuteNonQuerySilent(sql);

            sql = "ALTER TABLE `estimate_d`";
            sql += " ADD COLUMN `box_price` DOUBLE NOT NULL DEFAULT '0' COMMENT '박스단가'";
            GVar.Db.ExecuteNonQuerySilent(sql);

            return true;
        }

    }


}
