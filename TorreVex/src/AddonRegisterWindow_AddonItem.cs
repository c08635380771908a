/*
 * Defines an addon entry type for the addon registration window and one database setup routine
 * that an entry can run when it is registered. AddonItem bundles display text, identifiers,
 * visibility and removal flags with a Func<bool> DbUpdate hook, and DbUpdate_Stockraising fits
 * that hook's signature. The routine creates a master table and then a detail table that points
 * back to it. The order matters because the detail table's foreign key needs the master table to
 * exist.
 */
using System.Windows;
using System.Windows.Controls;
using MjLib;

namespace TorreVex {
    public partial class AddonRegisterWindow : Window {
        /// <summary>
        /// One selectable addon; the window assigns a parameterless bool-returning method such as
        /// DbUpdate_Stockraising to DbUpdate so it runs on registration.
        /// </summary>
        private class AddonItem {
            public string Text { get; set; }
            public string KeyName { get; set; }
            public string RegNum { get; set; }

            public bool IsHidden { get; set; } // 숨김처리 여부
            public bool IsRemoveable { get; set; } // 삭제가능 여부
            public bool IsCustom { get; set; } // 고객사별 애드온 여부
            public System.Func<bool> DbUpdate { get; set; } // 등록할 때 실행하는 DB 구조변경

            /// <summary>
            /// Only IsRemoveable starts true; IsHidden and IsCustom keep the bool default of false
            /// unless set.
            /// </summary>
            public AddonItem() {
                this.IsRemoveable = true; // 기본적으로 삭제 가능함
            }
        }
        /// <summary>
        /// Runs two DDL statements in sequence and reports success to the DbUpdate caller.
        /// </summary>
        private bool DbUpdate_Stockraising() {
            string sql = "";

            #region 테이블 생성

            // Master table with one row per midx, holding a product's current total and stockno in
            // a given warehouse and office; offices, product_m and storehouses must already exist
            // for these foreign keys.
            sql = "CREATE TABLE `stock_raising_m` (";
            sql += "\t`midx` INT(11) NOT NULL AUTO_INCREMENT,";
            sql += "\t`pcode` INT(11) NOT NULL COMMENT '상품코드',";
            sql += "\t`scode` INT(11) NOT NULL DEFAULT '1' COMMENT '창고코드',";
            sql += "\t`ocode` INT(11) NOT NULL DEFAULT '1' COMMENT '지점 코드',";
            sql += "\t`total` DOUBLE NOT NULL DEFAULT '0' COMMENT '현재 수량',";
            sql += "\t`stockno` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '이력번호' COLLATE 'utf8_general_ci',";
            sql += "\tPRIMARY KEY (`midx`) USING BTREE,";
            sql += "\tINDEX `idx_stockraising_m__stockno` (`stockno`) USING BTREE,";
            sql += "\tINDEX `fk_stockraising_m__pcode` (`pcode`) USING BTREE,";
            sql += "\tINDEX `fk_stockraising_m__ocode` (`ocode`) USING BTREE,";
            sql += "\tINDEX `fk_stockraising_m__scode` (`scode`) USING BTREE,";
            sql += "\tCONSTRAINT `fk_stockraising_m__ocode` FOREIGN KEY (`ocode`) REFERENCES `offices` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            sql += "\tCONSTRAINT `fk_stockraising_m__pcode` FOREIGN KEY (`pcode`) REFERENCES `product_m` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            sql += "\tCONSTRAINT `fk_stockraising_m__scode` FOREIGN KEY (`scode`) REFERENCES `storehouses` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT";
            sql += ")";
            sql += " COLLATE='utf8_general_ci'";
            sql += " ENGINE=InnoDB";
            // Plain CREATE TABLE without IF NOT EXISTS, so running this registration again meets
            // an already existing table.
            GVar.Db.ExecuteNonQuerySilent(sql);

            // Must run after the master table is created, because fk_stock_raising_d__midx
            // references stock_raising_m; deleting a master row cascades to its detail rows.
            sql = " CREATE TABLE `stock_raising_d` (";
            sql += "\t`midx` INT(11) NOT NULL AUTO_INCREMENT,";
            sql += "\t`seq` INT(11) NOT NULL COMMENT '축산이력 처리순번',";
            sql += "\t`scode` INT(11) NOT NULL DEFAULT '1' COMMENT '창고코드',";
            sql += "\t`ocode` INT(11) NOT NULL DEFAULT '1' COMMENT '지점코드',";
            sql += "\t`qnt` DOUBLE NOT NULL DEFAULT '0' COMMENT '수량',";
            sql += "\t`ccode` INT(11) NOT NULL DEFAULT '-1' COMMENT '거래처코드',";
            sql += "\t`type` INT(11) NOT NULL DEFAULT '1' COMMENT '0:입고, 1:출고',";
            sql += "\t`stype` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '생성화면 구분',";
            sql += "\t`slip_type` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '전표구분{0:임의생성, 1:기초재고, 2:매입, 3:재고조정입고, 4:생산입고, 5:매출반품, 12:매출, 13:재고조정출고, 14:생산출고, 15:매입반품, 16:폐기(추후예정), 20:창고이동, 21:A/S}',";
            sql += "\t`slip_midx` INT(11) NOT NULL COMMENT '전표마스터번호',";
            sql += "\t`slip_seq` INT(11) NOT NULL DEFAULT '0' COMMENT '전표순번',";
            sql += "\t`dealdate` DATE NOT NULL COMMENT '거래일자',";
            sql += "\t`data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            sql += "\t`data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            sql += "\t`del` INT(11) NOT NULL DEFAULT '0' COMMENT '삭제한 자료 ( 0 : 삭제 안함, 1: 삭제함)',";
            // Detail rows for the same master share midx and are told apart by seq, so each (midx,
            // seq) pair is unique.
            sql += "\tPRIMARY KEY (`midx`, `seq`) USING BTREE,";
            sql += "\tINDEX `idx_stock_raising_d__slip_midx` (`slip_midx`) USING BTREE,";
            sql += "\tINDEX `idx_stock_raising_d__slip_seq` (`slip_seq`) USING BTREE,";
            sql += "\tINDEX `fk_stock_raising_d__ocode` (`ocode`) USING BTREE,";
            sql += "\tINDEX `fk_stock_raising_d__scode` (`scode`) USING BTREE,";
            sql += "\tCONSTRAINT `fk_stock_raising_d__midx` FOREIGN KEY (`midx`) REFERENCES `stock_raising_m` (`midx`) ON UPDATE CASCADE ON DELETE CASCADE,";
            sql += "\tCONSTRAINT `fk_stock_raising_d__ocode` FOREIGN KEY (`ocode`) REFERENCES `offices` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            sql += "\tCONSTRAINT `fk_stock_raising_d__scode` FOREIGN KEY (`scode`) REFERENCES `storehouses` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT";
            sql += " )";
            sql += " COLLATE='utf8_general_ci'";
            sql += " ENGINE=InnoDB";
            GVar.Db.ExecuteNonQuerySilent(sql);

            #endregion

            // This is the method's only return, reached after both statements have been issued.
            return true;
        }
    }
}
