/*
 * Adds a manufacturing module to an existing MySQL database and grants every existing permission
 * group access to its screens. A single method, DbUpdate_JejoManage, sends a fixed series of
 * statements through GVar.Db. The series runs in this order: dictionary codes, lookup tables with
 * placeholder rows, bill-of-materials tables, work-order tables, request and plan tables,
 * production records and results, new columns on existing tables, and then permission items. The
 * order matters because each new foreign key points only at a table that was created earlier or
 * already existed. Placeholder rows are also inserted before any constrained column that defaults
 * to them. No statement's outcome is read, and the method returns true after the last one.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using MjLib;
using MjLib.DB;
using MjWpfControls;
using MjWpfForms;
using DevExpress.Xpf.Printing;
using DevExpress.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Configuration;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting.Drawing;
using System.Windows.Threading;

namespace TorreVex
{
    /// <summary>
    /// AddonRegisterWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class AddonRegisterWindow : Window
    {
        /// <summary>
        /// Runs the whole upgrade as one straight sequence with no branching, and returns true once
        /// the last statement has been issued. It expects none of the new tables, the new columns,
        /// dictionary categories 28 and 29, or authority category 91 to exist yet. On a database
        /// that already has them, MySQL rejects the CREATE TABLE and ADD COLUMN statements and the
        /// inserts with fixed keys. MySQL commits each CREATE and ALTER on its own, so the steps
        /// take effect one at a time rather than as a single unit.
        /// </summary>
        private bool DbUpdate_JejoManage()
        {
            // One builder string is reused for every statement. Each step resets it, either to the
            // empty string or to its first fragment, before appending the rest. A step that
            // appended without resetting would send the previous statement's text together with
            // its own.
            string strsql = string.Empty;

            //1. code_dict_category : BOM타입 추가///////////////////////////////
            strsql = "INSERT INTO `code_dict_category` (`code`, `name`) VALUES (28, 'BOM타입')";
            GVar.Db.ExecuteNonQuery(strsql);
            // These rows go in after category 28 because they name it in cate_code. Their codes 0,
            // 1 and 2 are the same values listed in the COMMENT of every bomtype column created
            // below, in bomlist, bomlist_yeo, makeord_d, makelist_m and the two link tables.
            strsql = "INSERT INTO `code_dictionary` (`cate_code`, `code`, `name`) VALUES (28, 0, 'BOM')";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "INSERT INTO `code_dictionary` (`cate_code`, `code`, `name`) VALUES (28, 1, 'SET')";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "INSERT INTO `code_dictionary` (`cate_code`, `code`, `name`) VALUES (28, 2, 'BOX')";
            GVar.Db.ExecuteNonQuery(strsql);
            //////////////////////////////////////////////////////////////////////

            //2. 상품구분 테이블 생성 및 상품테이블 수정 ////////////////////////////////
            strsql = "";
            // Every appended fragment begins with a space, so the joined one-line statement keeps
            // column definitions, the closing parenthesis and the table options apart. The server
            // receives the concatenated text exactly as built here.
            strsql += "CREATE TABLE `product_type` (";
            strsql += " `code` INT(11) NOT NULL COMMENT '코드',";
            strsql += " `name` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '구분명',";
            strsql += " `remarks` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '비고',";
            strsql += " `img` VARCHAR(250) NOT NULL DEFAULT '' COMMENT '이미지(사용안할수도 있음)',";
            // data_created is a DATETIME with no default, so every insert must supply it, and each
            // seed row below passes NOW(). data_updated is a TIMESTAMP that MySQL fills on insert
            // and refreshes on every update by itself, so callers never need to set it.
            strsql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            strsql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            strsql += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            strsql += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            strsql += " PRIMARY KEY(`code`)";
            strsql += " )";
            strsql += " COMMENT = '상품구분'";
            // In MySQL, utf8 is the three-byte character set, which holds the Korean names and
            // comments these tables store. InnoDB is the engine that enforces foreign keys, and
            // the later tables depend on it to reference product_type.
            strsql += " CHARSET = utf8";
            strsql += " ENGINE = INNODB";
            GVar.Db.ExecuteNonQuery(strsql);

            // product_type.code has no AUTO_INCREMENT, so codes 0 to 4 are stored exactly as
            // given, including 0. Row 0 must exist before the ALTER on product_m below, because
            // that statement gives every existing product a prod_type of 0 and checks it against
            // this table.
            strsql = "INSERT INTO `product_type` (`code`, `name`, `remarks`, `img`, `data_created`, `data_creator`, `data_updated`, `data_updater`) VALUES(0, '(미지정)', '', '', NOW(), 0, NOW(), 0)";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "INSERT INTO `product_type` (`code`, `name`, `remarks`, `img`, `data_created`, `data_creator`, `data_updated`, `data_updater`) VALUES(1, '원재료', '', '', NOW(), 0, NOW(), 0)";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "INSERT INTO `product_type` (`code`, `name`, `remarks`, `img`, `data_created`, `data_creator`, `data_updated`, `data_updater`) VALUES(2, '부재료', '', '', NOW(), 0, NOW(), 0)";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "INSERT INTO `product_type` (`code`, `name`, `remarks`, `img`, `data_created`, `data_creator`, `data_updated`, `data_updater`) VALUES(3, '반제품', '', '', NOW(), 0, NOW(), 0)";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "INSERT INTO `product_type` (`code`, `name`, `remarks`, `img`, `data_created`, `data_creator`, `data_updated`, `data_updater`) VALUES(4, '완제품', '', '', NOW(), 0, NOW(), 0)";
            GVar.Db.ExecuteNonQuery(strsql);

            strsql = "";
            // Both new columns are added in one statement, so every existing product_m row
            // receives 0 for ptype and 0 for prod_type. The foreign key added in the same
            // statement is checked against those rows. For example, a product with code 15 gets
            // prod_type 0, which matches the '(미지정)' row inserted just above. ptype has no
            // constraint and stays a plain TINYINT.
            strsql += "ALTER TABLE `product_m`";
            strsql += " ADD COLUMN `ptype` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '제조상품구분(0:완제품,1:반제품,2:원재료)',";
            strsql += " ADD COLUMN `prod_type` INT(11) NOT NULL DEFAULT '0' COMMENT '제조상품타입',";
            strsql += " ADD INDEX `fk_product_m__prod_type` (`prod_type`),";
            // With ON DELETE RESTRICT, a product type that is still assigned to any product cannot
            // be deleted. With ON UPDATE CASCADE, renumbering a type, say from 3 to 30, rewrites
            // prod_type on every product that held 3.
            strsql += " ADD CONSTRAINT `fk_product_m__prod_type` FOREIGN KEY(`prod_type`) REFERENCES `product_type` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT";
            GVar.Db.ExecuteNonQuery(strsql);
            ///////////////////////////////////////////////////////////////////////

            //3. 생산공정카테고리 ////////////////////////////////
            strsql = "";
            strsql += "CREATE TABLE `mft_process_m` (";
            // Unlike the lookup tables above, this category table numbers its rows itself through
            // AUTO_INCREMENT. Every mft_code column created later defaults to 1 and references
            // this code, so row 1 has to exist for rows that leave mft_code unset.
            strsql += " `code` INT(11) NOT NULL AUTO_INCREMENT COMMENT '코드',";
            strsql += " `name` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '공정카테고리명',";
            strsql += " `remarks` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '비고',";
            strsql += " `hidden` TINYINT(1) NOT NULL DEFAULT '0' COMMENT '숨김여부',";
            strsql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            strsql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            strsql += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            strsql += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            strsql += " PRIMARY KEY(`code`)";
            strsql += " )";
            strsql += " COMMENT = '생산공정카테고리'";
            strsql += " CHARSET = utf8";
            strsql += " ENGINE = InnoDB";
            GVar.Db.ExecuteNonQuery(strsql);

            // The seed row omits code and lets AUTO_INCREMENT assign it. In a freshly created
            // table with default server settings, that first value is 1, which is the default of
            // the mft_code columns in bomlist, bomlist_yeo, makeord_d and both link tables.
            strsql = "INSERT INTO `mft_process_m` (`name`, `remarks`, `hidden`, `data_created`, `data_creator`, `data_updated`, `data_updater`) VALUES ('조립공정', '기본값', 0, NOW(), 0, NOW(), 0)";
            GVar.Db.ExecuteNonQuery(strsql);


            //3. 다중BOM셋팅 테이블 /////////////////////////////////////////////////////
            strsql = "CREATE TABLE `bomlist_seq` (";
            // bomlist_seq.code is not AUTO_INCREMENT, so callers pick the codes of the alternative
            // BOM sets. Its placeholder row 0 is inserted only near the end of this method, still
            // before the method returns, and bomlist.seq defaults to that 0.
            strsql += " `code` INT(11) NOT NULL COMMENT '코드',";
            strsql += " `name` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '셋팅명',";
            strsql += " `remarks` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '비고',";
            strsql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            strsql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            strsql += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            strsql += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            strsql += " PRIMARY KEY(`code`)";
            strsql += " )";
            strsql += " COMMENT = '정BOM 다중셋팅기본테이블'";
            strsql += " CHARSET = utf8";
            strsql += " ENGINE = InnoDB";
            GVar.Db.ExecuteNonQuery(strsql);

            strsql = "";
            strsql += "CREATE TABLE `bomlist` (";
            // Holds one component line per row: the product in pcode is made from qty units of the
            // product in pscode. The bomtype value tells whether the line belongs to the BOM, set
            // or box list, and seq tells which numbered alternative set it belongs to.
            strsql += " `bomtype` TINYINT(4) NOT NULL DEFAULT '0' COMMENT 'bomtype(0:bomlist, 1:setlist, 2:boxlist)',";
            strsql += " `pcode` INT(11) NOT NULL COMMENT '상품코드',";
            strsql += " `pscode` INT(11) NOT NULL COMMENT '상품코드',";
            strsql += " `qty` DOUBLE NOT NULL DEFAULT '0' COMMENT '수량',";
            strsql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            strsql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            strsql += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            strsql += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            strsql += " `seq` INT(11) NOT NULL DEFAULT '0' COMMENT '다중BOM코드',";
            strsql += " `ord_ccode` INT(11) NULL DEFAULT NULL COMMENT '외주처',";
            strsql += " `mft_code` INT(11) NOT NULL DEFAULT '1' COMMENT '1:조립공정, 그외 가공공정',";
            // The four-part key lets the same parent and component pair appear once per list type
            // and once per alternative set. For example, (0, 10, 20, 0) and (0, 10, 20, 3) can
            // coexist. A second (0, 10, 20, 0) is rejected, so changing a quantity means updating
            // that row rather than inserting another one.
            strsql += " PRIMARY KEY(`bomtype`, `pcode`, `pscode`, `seq`),";
            // InnoDB needs an index whose first column is the foreign-key column. The primary key
            // starts with bomtype, so pcode, pscode, seq, ord_ccode and mft_code each get their
            // own index here.
            strsql += " INDEX `fk_bomlist__pcode` (`pcode`),";
            strsql += " INDEX `fk_bomlist__pscode` (`pscode`),";
            strsql += " INDEX `fk_bomlist__seq` (`seq`),";
            strsql += " INDEX `fk_bomlist__ccode` (`ord_ccode`),";
            strsql += " INDEX `fk_bomlist__mft_code` (`mft_code`),";
            // ord_ccode is nullable, and a NULL skips the foreign-key check entirely. A line with
            // no outsourcer therefore needs no customers row, while any non-NULL value must name
            // an existing customer.
            strsql += " CONSTRAINT `fk_bomlist__ccode` FOREIGN KEY(`ord_ccode`) REFERENCES `customers` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            strsql += " CONSTRAINT `fk_bomlist__mft_code` FOREIGN KEY(`mft_code`) REFERENCES `mft_process_m` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            // Both product references cascade on delete. Removing a product drops every BOM line
            // where it is the parent and every line where it is a component. For example, deleting
            // product 20 removes (0, 10, 20, 0) from product 10's list.
            strsql += " CONSTRAINT `fk_bomlist__pcode` FOREIGN KEY(`pcode`) REFERENCES `product_m` (`code`) ON UPDATE CASCADE ON DELETE CASCADE,";
            strsql += " CONSTRAINT `fk_bomlist__pscode` FOREIGN KEY(`pscode`) REFERENCES `product_m` (`code`) ON UPDATE CASCADE ON DELETE CASCADE,";
            // The set reference uses RESTRICT instead. A bomlist_seq row cannot be deleted while
            // any line still carries its code, and renumbering it rewrites seq on those lines.
            strsql += " CONSTRAINT `fk_bomlist__seq` FOREIGN KEY(`seq`) REFERENCES `bomlist_seq` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT";
            strsql += " )";
            strsql += " COMMENT = 'BOM리스트'";
            strsql += " CHARSET = utf8";
            strsql += " ENGINE = InnoDB";
            GVar.Db.ExecuteNonQuery(strsql);


            // This table has the same shape as bomlist_seq but serves the reverse-BOM tables. Its
            // placeholder row 0 is inserted immediately after creation, so bomlist_yeo rows that
            // keep the default seq of 0 have a valid parent from the start.
            strsql = "CREATE TABLE `bomlist_yeo_seq` (";
            strsql += " `code` INT(11) NOT NULL COMMENT '코드',";
            strsql += " `name` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '셋팅명',";
            strsql += " `remarks` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '비고',";
            strsql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            strsql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            strsql += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            strsql += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            strsql += " PRIMARY KEY(`code`)";
            strsql += " )";
            strsql += " COMMENT = '역BOM 다중셋팅기본테이블'";
            strsql += " CHARSET = utf8";
            strsql += " ENGINE = InnoDB";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "INSERT INTO `bomlist_yeo_seq` (`code`, `name`, `remarks`, `data_created`, `data_creator`, `data_updated`, `data_updater`) VALUES(0, '(미지정)', '', NOW(), 0, NOW(), 0)";
            GVar.Db.ExecuteNonQuery(strsql);

            // This registers category 29 with codes 0 and 1. Here the values are written as quoted
            // literals, while step 1 writes them as bare numbers.
            strsql = "INSERT INTO `code_dict_category` (`code`, `name`) VALUES('29', '생산구분')";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "INSERT INTO `code_dictionary` (`cate_code`, `code`, `name`) VALUES('29', '0', '일반')";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "INSERT INTO `code_dictionary` (`cate_code`, `code`, `name`) VALUES('29', '1', '외주')";
            GVar.Db.ExecuteNonQuery(strsql);

            strsql = "";
            // This table mirrors bomlist column for column, with the same four-part key and the
            // same cascade and restrict rules. Its set column, however, is checked against
            // bomlist_yeo_seq rather than bomlist_seq.
            strsql += "CREATE TABLE `bomlist_yeo` (";
            strsql += " `bomtype` TINYINT(4) NOT NULL DEFAULT '0' COMMENT 'bomtype(0:bomlist, 1:setlist, 2:boxlist)',";
            strsql += " `pcode` INT(11) NOT NULL COMMENT '상품코드',";
            strsql += " `pscode` INT(11) NOT NULL COMMENT '상품코드',";
            strsql += " `qty` DOUBLE NOT NULL DEFAULT '0' COMMENT '수량',";
            strsql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            strsql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            strsql += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            strsql += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            strsql += " `seq` INT(11) NOT NULL DEFAULT '0' COMMENT '다중BOM코드',";
            strsql += " `ord_ccode` INT(11) NULL DEFAULT NULL COMMENT '외주처',";
            strsql += " `mft_code` INT(11) NOT NULL DEFAULT '1' COMMENT '1:조립공정, 그외 가공공정',";
            strsql += " PRIMARY KEY(`bomtype`, `pcode`, `pscode`, `seq`),";
            strsql += " INDEX `fk_bomlist_yeo__pcode` (`pcode`),";
            strsql += " INDEX `fk_bomlist_yeo__pscode` (`pscode`),";
            strsql += " INDEX `fk_bomlist_yeo__seq` (`seq`),";
            strsql += " INDEX `fk_bomlist_yeo__ccode` (`ord_ccode`),";
            strsql += " INDEX `fk_bomlist_yeo__mft_code` (`mft_code`),";
            // Constraint and index names carry the bomlist_yeo prefix. Constraint names must be
            // unique across the whole database in MySQL, so reusing the bomlist names would make
            // this CREATE fail.
            strsql += " CONSTRAINT `fk_bomlist_yeo__ccode` FOREIGN KEY(`ord_ccode`) REFERENCES `customers` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            strsql += " CONSTRAINT `fk_bomlist_yeo__mft_code` FOREIGN KEY(`mft_code`) REFERENCES `mft_process_m` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            strsql += " CONSTRAINT `fk_bomlist_yeo__pcode` FOREIGN KEY(`pcode`) REFERENCES `product_m` (`code`) ON UPDATE CASCADE ON DELETE CASCADE,";
            strsql += " CONSTRAINT `fk_bomlist_yeo__pscode` FOREIGN KEY(`pscode`) REFERENCES `product_m` (`code`) ON UPDATE CASCADE ON DELETE CASCADE,";
            strsql += " CONSTRAINT `fk_bomlist_yeo__seq` FOREIGN KEY(`seq`) REFERENCES `bomlist_yeo_seq` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT";
            strsql += " )";
            strsql += " COMMENT = 'BOM리스트(역)'";
            strsql += " CHARSET = utf8";
            strsql += " ENGINE = InnoDB";
            GVar.Db.ExecuteNonQuery(strsql);
            ///////////////////////////////////////////////////////////////////////

            //4. 생산공정정보 테이블 ///////////////////////////////////////////////////////////////
            strsql = "";
            // Process steps are numbered within a category. The key (mft_code, code) allows rows
            // such as (1, 1), (1, 2) and (2, 1). code defaults to 0 and is not generated, so
            // callers must assign a distinct number for each step after the first in a category.
            strsql += "CREATE TABLE `mft_process_d` (";
            strsql += " `mft_code` INT(11) NOT NULL COMMENT '공정 카테고리 코드',";
            strsql += " `code` INT(11) NOT NULL DEFAULT '0' COMMENT '코드',";
            strsql += " `name` VARCHAR(100) NOT NULL COMMENT '공정명',";
            strsql += " `remarks` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '비고',";
            strsql += " `hidden` TINYINT(1) NOT NULL DEFAULT '0' COMMENT '숨김여부',";
            strsql += " `out_yn` TINYINT(1) NOT NULL DEFAULT '0' COMMENT '외주처리여부(0:일반, 1:외주)',";
            strsql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            strsql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            strsql += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            strsql += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            strsql += " PRIMARY KEY(`mft_code`, `code`),";
            // With ON DELETE RESTRICT, a process category that still has steps cannot be deleted.
            // Renumbering a category rewrites mft_code on its steps.
            strsql += " CONSTRAINT `fk_mft_process_d__mft_code` FOREIGN KEY(`mft_code`) REFERENCES `mft_process_m` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT";
            strsql += " )";
            strsql += " COMMENT = '생산공정코드'";
            strsql += " CHARSET = utf8";
            strsql += " ENGINE = InnoDB";
            GVar.Db.ExecuteNonQuery(strsql);
            ////////////////////////////////////////////////////////////////////////////////////////

            //5. 생산관리 - 작업지시서 /////////////////////////////////////////////////////////////
            strsql = "";
            // Work-order header. midx is generated by AUTO_INCREMENT, and detail, material and
            // result rows all key off it. ccode is nullable, so an order can exist without a
            // customer. ocode defaults to 1 and must name an existing office.
            strsql += "CREATE TABLE `makeord_m` (";
            strsql += " `midx` INT(11) NOT NULL AUTO_INCREMENT COMMENT '마스터번호',";
            strsql += " `dealdate` DATE NOT NULL COMMENT '지시일자',";
            strsql += " `dlvdate` DATE NOT NULL COMMENT '납기일자',";
            strsql += " `ccode` INT(11) NULL DEFAULT NULL COMMENT '업체코드',";
            strsql += " `ocode` INT(11) NOT NULL DEFAULT '1' COMMENT '지점코드',";
            strsql += " `remarks` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '비고',";
            strsql += " `makemode` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '생산구분(0:정생산, 1:역생산)',";
            strsql += " `maketype` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '외주생산구분(0:일반생산, 1:외주생산)',";
            strsql += " `ord_code` INT(11) NULL DEFAULT NULL COMMENT '주문번호',";
            strsql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            strsql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            strsql += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            strsql += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            strsql += " PRIMARY KEY(`midx`),";
            // The idx_ indexes on dealdate, makemode and maketype serve lookups by date and by
            // kind. The fk_ indexes back the customers and offices foreign keys.
            strsql += " INDEX `idx_makeord_m__dealdate` (`dealdate`),";
            strsql += " INDEX `idx_makeord_m__makemode` (`makemode`),";
            strsql += " INDEX `fk_makeord_m__ccode` (`ccode`),";
            strsql += " INDEX `fk_makeord_m__ocode` (`ocode`),";
            strsql += " INDEX `idx_makeord_m__maketype` (`maketype`),";
            strsql += " CONSTRAINT `fk_makeord_m__ccode` FOREIGN KEY(`ccode`) REFERENCES `customers` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            strsql += " CONSTRAINT `fk_makeord_m__ocode` FOREIGN KEY(`ocode`) REFERENCES `offices` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT";
            strsql += " )";
            strsql += " COMMENT = '작업지시서 마스트'";
            strsql += " CHARSET = utf8";
            strsql += " ENGINE = InnoDB";
            GVar.Db.ExecuteNonQuery(strsql);

            // Production lines must exist before makeord_d and makelist_m, whose line_code columns
            // reference this table and default to 1.
            strsql = " CREATE TABLE `makeline_m` (";
            strsql += " `code` INT(11) NOT NULL AUTO_INCREMENT COMMENT '라인코드',";
            strsql += " `ocode` INT(11) NOT NULL DEFAULT '1' COMMENT '지점코드',";
            strsql += " `name` VARCHAR(100) NOT NULL COMMENT '라인명',";
            strsql += " `sname` VARCHAR(100) NOT NULL COMMENT '라인명_약칭',";
            strsql += " `hidden` TINYINT(1) NOT NULL DEFAULT '0' COMMENT '자료종결',";
            strsql += " `remarks` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '비고',";
            strsql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            strsql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            strsql += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            strsql += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            strsql += " PRIMARY KEY(`code`)";
            strsql += " )";
            strsql += " COMMENT = '생산라인'";
            strsql += " CHARSET = utf8";
            strsql += " ENGINE = InnoDB";
            GVar.Db.ExecuteNonQuery(strsql);

            // The placeholder gets an explicit code of 1 because this table is AUTO_INCREMENT and
            // the line_code columns default to 1. An explicit 1 is stored as 1, whereas an
            // explicit 0 would be replaced by the next generated value. ocode is omitted and takes
            // its default of 1. This insert goes through ExecuteNonQuerySilent, unlike every other
            // statement here.
            GVar.Db.ExecuteNonQuerySilent("INSERT INTO makeline_m(code, name, sname, data_created, data_creator, data_updated, data_updater) VALUES (1, '(미지정)', '(미지정)', NOW(), 0, NOW(), 0)");


            strsql = "";
            // Work-order detail lines. The key (midx, seq) requires a distinct seq for each line
            // of a header. Because seq defaults to 0, only one line per header can rely on the
            // default. For example, a second line under midx 7 must set seq to 1 or another unused
            // number.
            strsql += "CREATE TABLE `makeord_d` (";
            strsql += " `midx` INT(11) NOT NULL COMMENT '마스터번호',";
            strsql += " `seq` INT(11) NOT NULL DEFAULT '0' COMMENT '순번',";
            strsql += " `scode` INT(11) NOT NULL DEFAULT '1' COMMENT '창고코드',";
            strsql += " `pcode` INT(11) NOT NULL COMMENT '상품코드',";
            strsql += " `ord_ccode` INT(11) NULL DEFAULT NULL COMMENT '외주처',";
            strsql += " `qty` DOUBLE NOT NULL DEFAULT '0' COMMENT '지시수량',";
            strsql += " `makeqty` DOUBLE NOT NULL DEFAULT '0' COMMENT '생산수량',";
            strsql += " `remarks` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '비고',";
            strsql += " `mft_code` INT(11) NOT NULL DEFAULT '1' COMMENT '1:조립공정, 그외 가공공정',";
            strsql += " `line_code` INT(11) NOT NULL DEFAULT '1' COMMENT '라인코드',";
            strsql += " `bomtype` TINYINT(4) NOT NULL DEFAULT '0' COMMENT 'bomtype(0:bomlist, 1:setlist, 2:boxlist)',";
            strsql += " `bomtype_seq` INT(11) NOT NULL DEFAULT '0' COMMENT '다중BOM순번',";
            // bundlenum is text with the string default '0', so grouping values are stored and
            // compared as strings, not numbers.
            strsql += " `bundlenum` VARCHAR(20) NOT NULL DEFAULT '0' COMMENT '작업지시 묶음번호',";
            strsql += " `maketype` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '작지구분(0:일반, 1:외주)',";
            strsql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            strsql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            strsql += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            strsql += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            strsql += " PRIMARY KEY(`midx`, `seq`),";
            strsql += " INDEX `fk_makeord_d__pcode` (`pcode`),";
            strsql += " INDEX `fk_makeord_d__scode` (`scode`),";
            strsql += " INDEX `fk_makeord_d__mft_code` (`mft_code`),";
            strsql += " INDEX `fk_makeord_d__line_code` (`line_code`),";
            strsql += " INDEX `fk_makeord_d__ord_ccode` (`ord_ccode`),";
            strsql += " INDEX `idx_makeord_d__bomtype` (`bomtype`),";
            strsql += " CONSTRAINT `fk_makeord_d__mft_code` FOREIGN KEY(`mft_code`) REFERENCES `mft_process_m` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            strsql += " CONSTRAINT `fk_makeord_d__line_code` FOREIGN KEY(`line_code`) REFERENCES `makeline_m` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            // Deleting a work-order header removes its detail lines. Through the makeord_w and
            // makeordlist_m tables below, which cascade from these lines, it also removes their
            // materials and results.
            strsql += " CONSTRAINT `fk_makeord_d__midx` FOREIGN KEY(`midx`) REFERENCES `makeord_m` (`midx`) ON UPDATE CASCADE ON DELETE CASCADE,";
            strsql += " CONSTRAINT `fk_makeord_d__ord_ccode` FOREIGN KEY(`ord_ccode`) REFERENCES `customers` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            // Product, warehouse, line, process category and outsourcer references all use
            // RESTRICT. Any of those still named on a work-order line cannot be deleted, in
            // contrast to bomlist, where deleting a product cascades.
            strsql += " CONSTRAINT `fk_makeord_d__pcode` FOREIGN KEY(`pcode`) REFERENCES `product_m` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            strsql += " CONSTRAINT `fk_makeord_d__scode` FOREIGN KEY(`scode`) REFERENCES `storehouses` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT";
            strsql += " )";
            strsql += " COMMENT = '작업지시서 디테일'";
            strsql += " CHARSET = utf8";
            strsql += " ENGINE = InnoDB";
            GVar.Db.ExecuteNonQuery(strsql);

            strsql = "";
            // Materials for each work-order line. The key (midx, seq, wseq) numbers materials
            // under one detail line, so wseq must differ per material. qty and unitqty are
            // separate stored values, and the table does not derive one from the other.
            strsql += "CREATE TABLE `makeord_w` (";
            strsql += " `midx` INT(11) NOT NULL COMMENT '마스터번호',";
            strsql += " `seq` INT(11) NOT NULL COMMENT '디테일순번',";
            strsql += " `wseq` INT(11) NOT NULL DEFAULT '0' COMMENT '순번',";
            strsql += " `pcode` INT(11) NOT NULL COMMENT '원재료 상품코드',";
            strsql += " `ocode` INT(11) NOT NULL DEFAULT '1' COMMENT '지점코드',";
            strsql += " `scode` INT(11) NOT NULL DEFAULT '1' COMMENT '창고코드',";
            strsql += " `qty` DOUBLE NOT NULL DEFAULT '0' COMMENT '재료총수량',";
            strsql += " `unitqty` DOUBLE NOT NULL DEFAULT '0' COMMENT '단위수량',";
            strsql += " `remarks` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '비고',";
            strsql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            strsql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            strsql += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            strsql += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            strsql += " PRIMARY KEY(`midx`, `seq`, `wseq`),";
            strsql += " INDEX `fk_makeord_w__pcode` (`pcode`),";
            strsql += " INDEX `fk_makeord_w__scode` (`scode`),";
            strsql += " INDEX `fk_makeord_w__ocode` (`ocode`),";
            // The composite foreign key matches the primary key of makeord_d, which supplies the
            // index it needs. As a worked trace, deleting makeord_m row 7 cascades to makeord_d
            // rows (7, *) and from them to makeord_w rows (7, *, *).
            strsql += " CONSTRAINT `fk_makeord_w__midx_seq` FOREIGN KEY(`midx`, `seq`) REFERENCES `makeord_d` (`midx`, `seq`) ON UPDATE CASCADE ON DELETE CASCADE,";
            strsql += " CONSTRAINT `fk_makeord_w__ocode` FOREIGN KEY(`ocode`) REFERENCES `offices` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            strsql += " CONSTRAINT `fk_makeord_w__pcode` FOREIGN KEY(`pcode`) REFERENCES `product_m` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            strsql += " CONSTRAINT `fk_makeord_w__scode` FOREIGN KEY(`scode`) REFERENCES `storehouses` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT";
            strsql += " )";
            strsql += " COMMENT = '작업지시서 원재료'";
            strsql += " CHARSET = utf8";
            strsql += " ENGINE = INNODB";
            GVar.Db.ExecuteNonQuery(strsql);
            ////////////////////////////////////////////////////////////////////////////////////////

            //6. 생산설계도면 //////////////////////////////////////////////////////////////////////
            strsql = "";
            // makemap_category.code is not AUTO_INCREMENT, so the placeholder below is stored with
            // code 0 exactly as given.
            strsql += "CREATE TABLE `makemap_category` (";
            strsql += " `code` INT(11) NOT NULL COMMENT '코드',";
            strsql += " `name` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '분류명',";
            strsql += " `remarks` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '비고',";
            strsql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            strsql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            strsql += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            strsql += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            strsql += " PRIMARY KEY(`code`)";
            strsql += " )";
            strsql += " COMMENT = '생산설계도면분류'";
            strsql += " CHARSET = utf8";
            strsql += " ENGINE = InnoDB";
            GVar.Db.ExecuteNonQuery(strsql);

            // Row 0 must exist before makemap_m is created and used, because
            // makemap_m.makemap_cate_code defaults to 0 and references this table.
            strsql = "INSERT INTO `makemap_category` (`code`, `name`, `remarks`, `data_created`, `data_creator`, `data_updated`, `data_updater`) VALUES(0, '(미지정)', '', NOW(), 0, NOW(), 0)";
            GVar.Db.ExecuteNonQuery(strsql);

            strsql = "";
            // Drawing records number themselves through AUTO_INCREMENT. pic is a VARCHAR(250) text
            // value, so the image is stored as a string rather than as binary data. A drawing
            // without a category gets 0 and points at the '(미지정)' row.
            strsql += "CREATE TABLE `makemap_m` (";
            strsql += " `code` INT(11) NOT NULL AUTO_INCREMENT COMMENT '고유번호',";
            strsql += " `makemap_cate_code` INT(11) NOT NULL DEFAULT '0' COMMENT '도면분류코드',";
            strsql += " `name` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '도면명',";
            strsql += " `pic` VARCHAR(250) NOT NULL DEFAULT '' COMMENT '도면이미지',";
            strsql += " `remarks` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '비고',";
            strsql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            strsql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            strsql += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            strsql += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            strsql += " PRIMARY KEY(`code`),";
            strsql += " INDEX `fk_makemap_m__makemap_cate_code` (`makemap_cate_code`),";
            // With ON DELETE RESTRICT, a drawing category in use cannot be deleted. Renumbering it
            // rewrites makemap_cate_code on its drawings.
            strsql += " CONSTRAINT `fk_makemap_m__makemap_cate_code` FOREIGN KEY(`makemap_cate_code`) REFERENCES `makemap_category` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT";
            strsql += " )";
            strsql += " COMMENT = '생산설계도면정보마스터'";
            strsql += " CHARSET = utf8";
            strsql += " ENGINE = InnoDB";
            GVar.Db.ExecuteNonQuery(strsql);
            ////////////////////////////////////////////////////////////////////////////////////////

            //7. 작업경로 설정 /////////////////////////////////////////////////////////////////////
            strsql = "";
            // Job-path header: one row ties a product and a process category to a forward or
            // reverse mode. midx is generated, and both references are RESTRICT, so neither the
            // product nor the category can be deleted while a path names it.
            strsql += "CREATE TABLE `makejobpath_m` (";
            strsql += " `midx` INT(11) NOT NULL AUTO_INCREMENT COMMENT '마스터번호',";
            strsql += " `makemode` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '생산구분(0:정생산, 1:역생산)',";
            strsql += " `mft_code` INT(11) NOT NULL COMMENT '공정 카테고리 코드',";
            strsql += " `pcode` INT(11) NOT NULL COMMENT '상품코드',";
            strsql += " `remarks` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '비고',";
            strsql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            strsql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            strsql += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            strsql += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            strsql += " PRIMARY KEY(`midx`),";
            strsql += " INDEX `idx_makejobpath_m__makemode` (`makemode`),";
            strsql += " INDEX `fk_makejobpath_m__mft_code` (`mft_code`),";
            strsql += " INDEX `fk_makejobpath_m__pcode` (`pcode`),";
            strsql += " CONSTRAINT `fk_makejobpath_m__mft_code` FOREIGN KEY(`mft_code`) REFERENCES `mft_process_m` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            strsql += " CONSTRAINT `fk_makejobpath_m__pcode` FOREIGN KEY(`pcode`) REFERENCES `product_m` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT";
            strsql += " )";
            strsql += " COMMENT = '생산품작업경로설정_마스터'";
            strsql += " CHARSET = utf8";
            strsql += " ENGINE = InnoDB";
            GVar.Db.ExecuteNonQuery(strsql);

            strsql = "";
            // Path steps. The key (midx, seq, pcode) lets one step number hold several products.
            // For example, (4, 1, 30) and (4, 1, 31) coexist, while repeating (4, 1, 30) is
            // rejected. Deleting the header cascades to its steps.
            strsql += "CREATE TABLE `makejobpath_d` (";
            strsql += " `midx` INT(11) NOT NULL COMMENT '마스터번호',";
            strsql += " `seq` INT(11) NOT NULL DEFAULT '0' COMMENT '공정순번',";
            strsql += " `pcode` INT(11) NOT NULL COMMENT '상품코드',";
            strsql += " `qty` DOUBLE NOT NULL DEFAULT '0' COMMENT '수량',";
            strsql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            strsql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            strsql += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            strsql += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            strsql += " PRIMARY KEY(`midx`, `seq`, `pcode`),";
            strsql += " INDEX `fk_makejobpath_d__pcode` (`pcode`),";
            strsql += " CONSTRAINT `fk_makejobpath_d__midx` FOREIGN KEY(`midx`) REFERENCES `makejobpath_m` (`midx`) ON UPDATE CASCADE ON DELETE CASCADE,";
            strsql += " CONSTRAINT `fk_makejobpath_d__pcode` FOREIGN KEY(`pcode`) REFERENCES `product_m` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT";
            strsql += " )";
            strsql += " COMMENT = '생산품작업경로설정_디테일'";
            strsql += " CHARSET = utf8";
            strsql += " ENGINE = InnoDB";
            GVar.Db.ExecuteNonQuery(strsql);
            ////////////////////////////////////////////////////////////////////////////////////////

            //8. 생산의뢰/계획 등록 ////////////////////////////////////////////////////////////////
            strsql = "";
            // Header shared by production requests and production plans, with input_mode telling
            // them apart. Request and plan each have their own date, string number and integer
            // sequence columns, all filled independently.
            strsql += "CREATE TABLE `makerequest_m` (";
            strsql += " `midx` INT(11) NOT NULL AUTO_INCREMENT COMMENT '마스터번호',";
            strsql += " `input_mode` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '의뢰생산구분(0:생산의뢰, 1:생산계획)',";
            strsql += " `makemode` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '생산구분(0:정생산, 1:역생산)',";
            strsql += " `reqdate` DATE NULL DEFAULT NULL COMMENT '의뢰일자',";
            strsql += " `reqnum` VARCHAR(30) NOT NULL DEFAULT '' COMMENT '의뢰번호:총12 ~ 자=일자(6)-순번(4)-유저코드',";
            strsql += " `reqseq` INT(11) NOT NULL DEFAULT '0' COMMENT '의뢰번호순번',";
            strsql += " `makedate` DATE NULL DEFAULT NULL COMMENT '생산계왹일자',";
            strsql += " `makenum` VARCHAR(30) NOT NULL DEFAULT '' COMMENT '생산번호:총12 ~ 자=일자(6)-순번(4)-유저코드',";
            strsql += " `makeseq` INT(11) NOT NULL DEFAULT '0' COMMENT '생산계획순번',";
            strsql += " `ccode` INT(11) NULL DEFAULT NULL COMMENT '업체코드',";
            strsql += " `ocode` INT(11) NOT NULL DEFAULT '1' COMMENT '지점코드',";
            strsql += " `charge_code` INT(11) NOT NULL DEFAULT '0' COMMENT '의뢰자',";
            // confirm_date is nullable, so an unconfirmed row keeps NULL there while confirm_yn
            // stays 0. The confirm flag, date and confirming employee are separate columns, and
            // the database does not keep them in step with each other.
            strsql += " `confirm_yn` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '확정여부',";
            strsql += " `confirm_date` DATETIME NULL DEFAULT NULL COMMENT '확정일시',";
            strsql += " `confirm_code` INT(11) NOT NULL DEFAULT '0' COMMENT '확정자',";
            strsql += " `makefrim_yn` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '생산계획마감여부',";
            strsql += " `make_charge_code` INT(11) NOT NULL DEFAULT '0' COMMENT '생산계획마감자',";
            strsql += " `remarks` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '특이사항',";
            strsql += " `input_type` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '입력 구분[CAT:7]{0:미정, 1:기본화면, 10:POS, 20:PDA...}',";
            strsql += " `ord_code` INT(11) NULL DEFAULT NULL COMMENT '주문번호',";
            strsql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            strsql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            strsql += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            strsql += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            strsql += " PRIMARY KEY(`midx`),";
            strsql += " INDEX `idx_makerequest_m__input_mode` (`input_mode`),";
            strsql += " INDEX `idx_makerequest_m__makemode` (`makemode`),";
            strsql += " INDEX `idx_makerequest_m__reqdate` (`reqdate`),";
            strsql += " INDEX `idx_makerequest_m__reqnum` (`reqnum`),";
            strsql += " INDEX `idx_makerequest_m__confirm_yn` (`confirm_yn`),";
            strsql += " INDEX `idx_makerequest_m__makedate` (`makedate`),";
            strsql += " INDEX `idx_makerequest_m__makenum` (`makenum`),";
            strsql += " INDEX `idx_makerequest_m__makefrim_yn` (`makefrim_yn`),";
            strsql += " INDEX `fk_makerequest_m__ccode` (`ccode`),";
            strsql += " INDEX `fk_makerequest_m__ocode` (`ocode`),";
            strsql += " INDEX `fk_makerequest_m__charge_code` (`charge_code`),";
            strsql += " INDEX `fk_makerequest_m__confirm_code` (`confirm_code`),";
            strsql += " INDEX `fk_makerequest_m__make_charge_code` (`make_charge_code`),";
            // The customer, office and three employee references are all RESTRICT. An employee
            // recorded as requester, confirmer or plan closer cannot be deleted while any request
            // names them.
            strsql += " CONSTRAINT `fk_makerequest_m__ccode` FOREIGN KEY(`ccode`) REFERENCES `customers` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            strsql += " CONSTRAINT `fk_makerequest_m__charge_code` FOREIGN KEY(`charge_code`) REFERENCES `employees` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            strsql += " CONSTRAINT `fk_makerequest_m__confirm_code` FOREIGN KEY(`confirm_code`) REFERENCES `employees` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            strsql += " CONSTRAINT `fk_makerequest_m__make_charge_code` FOREIGN KEY(`make_charge_code`) REFERENCES `employees` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            strsql += " CONSTRAINT `fk_makerequest_m__ocode` FOREIGN KEY(`ocode`) REFERENCES `offices` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT";
            strsql += " )";
            strsql += " COMMENT = '생산의뢰/계획 마스터'";
            strsql += " CHARSET = utf8";
            strsql += " ENGINE = InnoDB";
            GVar.Db.ExecuteNonQuery(strsql);

            strsql = "";
            // Request lines. pname and pnorm are stored as text on the row in addition to pcode,
            // so they hold whatever values were written at insert time, independent of product_m.
            // qty and ordqty are separate stored quantities.
            strsql += "CREATE TABLE `makerequest_d` (";
            strsql += " `midx` INT(11) NOT NULL COMMENT '마스터번호',";
            strsql += " `seq` INT(11) NOT NULL DEFAULT '0' COMMENT '순번',";
            strsql += " `progress_type` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '진행상태(0 : 의뢰, 1 : 생산계획, 2 생산완료 등등..)',";
            strsql += " `pcode` INT(11) NOT NULL COMMENT '상품코드',";
            strsql += " `pname` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '상품명',";
            strsql += " `pnorm` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '상품규격',";
            strsql += " `qty` DOUBLE NOT NULL DEFAULT '0' COMMENT '주문수량',";
            strsql += " `ordqty` DOUBLE NOT NULL DEFAULT '0' COMMENT '지시수량',";
            strsql += " `remarks` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '비고',";
            strsql += " `input_type` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '입력 구분[CAT:7]{0:미정, 1:기본화면, 10:POS, 20:PDA...}',";
            strsql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            strsql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            strsql += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            strsql += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            // The key (midx, seq) needs a distinct seq per line, and the default of 0 covers only
            // one line. Deleting a request header cascades to its lines and, through
            // makerequest_sd, to their processing records.
            strsql += " PRIMARY KEY(`midx`, `seq`),";
            strsql += " INDEX `fk_makerequest_d__pcode` (`pcode`),";
            strsql += " INDEX `idx_makerequest_d__progress_type` (`progress_type`),";
            strsql += " CONSTRAINT `fk_makerequest_d__midx` FOREIGN KEY(`midx`) REFERENCES `makerequest_m` (`midx`) ON UPDATE CASCADE ON DELETE CASCADE,";
            strsql += " CONSTRAINT `fk_makerequest_d__pcode` FOREIGN KEY(`pcode`) REFERENCES `product_m` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT";
            strsql += " )";
            strsql += " COMMENT = '생산의뢰/계획 디테일'";
            strsql += " CHARSET = utf8";
            strsql += " ENGINE = InnoDB";
            GVar.Db.ExecuteNonQuery(strsql);

            strsql = "";
            // Processing records under each request line, keyed (midx, seq, subseq). subseq has no
            // default, so every insert must supply it. makeord_midx and makeord_seq are plain
            // integers with no foreign key: the database does not check them against makeord_d and
            // leaves them unchanged when that work order is deleted.
            strsql += "CREATE TABLE `makerequest_sd` (";
            strsql += " `midx` INT(11) NOT NULL COMMENT '마스터번호',";
            strsql += " `seq` INT(11) NOT NULL COMMENT '디테일순번',";
            strsql += " `subseq` INT(11) NOT NULL COMMENT '처리순번',";
            strsql += " `makeord_date` DATE NOT NULL COMMENT '처리일자',";
            strsql += " `makeord_type` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '처리구분[0:조립처리, 1:가공처리]',";
            strsql += " `makeord_midx` INT(11) NOT NULL DEFAULT '0' COMMENT '작업지시서의 마스터번호',";
            strsql += " `makeord_seq` INT(11) NOT NULL DEFAULT '0' COMMENT '작업지시서의 디테일순번',";
            strsql += " `remarks` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '비고',";
            strsql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            strsql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            strsql += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            strsql += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            strsql += " PRIMARY KEY(`midx`, `seq`, `subseq`),";
            // Only the processing date gets an extra index. The foreign key to makerequest_d
            // reuses the leading (midx, seq) columns of this table's primary key.
            strsql += " INDEX `idx_makerequest_sd__makeord_date` (`makeord_date`),";          
            strsql += " CONSTRAINT `fk_makerequest_sd__midx_seq` FOREIGN KEY(`midx`, `seq`) REFERENCES `makerequest_d` (`midx`, `seq`) ON UPDATE CASCADE ON DELETE CASCADE";
            strsql += " )";
            strsql += " COMMENT = '생산계획작업지시처리'";
            strsql += " CHARSET = utf8";
            strsql += " ENGINE = INNODB";
            GVar.Db.ExecuteNonQuery(strsql);
            ////////////////////////////////////////////////////////////////////////////////////////

            //9. 생산등록 //////////////////////////////////////////////////////////////////////////
            strsql = "";
            // Production record header, one finished product per row. Its foreign keys to offices,
            // product_m, makeline_m and storehouses use ON DELETE RESTRICT, so an office, product,
            // production line or warehouse named on a production record can't be deleted.
            strsql += "CREATE TABLE `makelist_m` (";
            strsql += " `midx` INT(11) NOT NULL AUTO_INCREMENT COMMENT '마스터번호',";
            strsql += " `dealdate` DATE NOT NULL COMMENT '생산일자',";
            strsql += " `ocode` INT(11) NOT NULL DEFAULT '1' COMMENT '지점코드',";
            strsql += " `scode` INT(11) NOT NULL DEFAULT '1' COMMENT '창고코드',";
            strsql += " `ccode` INT(11) NULL DEFAULT NULL COMMENT '매입처 코드',";
            strsql += " `pcode` INT(11) NOT NULL COMMENT '상품코드',";
            strsql += " `line_code` INT(11) NOT NULL DEFAULT '1' COMMENT '생산라인코드',";
            strsql += " `qty_box` DOUBLE NOT NULL DEFAULT '0' COMMENT '생산박스수',";
            strsql += " `qty_bowl` DOUBLE NOT NULL DEFAULT '0' COMMENT '생산볼수량',";
            strsql += " `qty_ea` DOUBLE NOT NULL DEFAULT '0' COMMENT '생산낱개수',";
            strsql += " `qty` DOUBLE NOT NULL DEFAULT '0' COMMENT '생산수량',";
            strsql += " `pcucost` DOUBLE NOT NULL DEFAULT '0' COMMENT '가공단가',";
            strsql += " `pccost` DOUBLE NOT NULL DEFAULT '0' COMMENT '가공금액',";
            strsql += " `badqty` DOUBLE NOT NULL DEFAULT '0' COMMENT '불량수량',";
            strsql += " `recyleqty` DOUBLE NOT NULL DEFAULT '0' COMMENT '불량재활용',";
            strsql += " `price` DOUBLE NOT NULL DEFAULT '0' COMMENT '단위원가',";
            strsql += " `remarks` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '비고',";
            strsql += " `maketype` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '0:일반, 1:외주',";
            // makeno has no COMMENT and defaults to 0.
            strsql += " `makeno` INT(11) NOT NULL DEFAULT '0',";
            // makeord_midx and makeord_seq are NOT NULL with no default, so every production
            // record must name a work-order line. They have no foreign key and are only indexed,
            // so the database neither verifies nor cascades them.
            strsql += " `makeord_midx` INT(11) NOT NULL COMMENT '작업지시서마스터번호',";
            strsql += " `makeord_seq` INT(11) NOT NULL COMMENT '작업지시서디테일번호',";
            strsql += " `makemode` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '생산구분(0:정생산, 1:역생산)',";
            // buy_midx and buy_seq default to 0 and, like the work-order link, carry no foreign
            // key. A production record with no purchase slip simply keeps 0 in both.
            strsql += " `buy_midx` INT(11) NOT NULL DEFAULT '0' COMMENT '매입전표 마스터번호',";
            strsql += " `buy_seq` INT(11) NOT NULL DEFAULT '0' COMMENT '매출전표의 디테일순번',";
            strsql += " `ord_ccode` INT(11) NULL DEFAULT NULL COMMENT '외주처',";
            // The four cost snapshot columns are independent DOUBLE values that default to 0.
            // Nothing in the schema computes them, so whatever writes a production record has to
            // fill them.
            strsql += " `price_backf` DOUBLE NOT NULL DEFAULT '0' COMMENT '실시간 원가계산 데이터(부가세포함)_선입선출',";
            strsql += " `price_backf_novat` DOUBLE NOT NULL DEFAULT '0' COMMENT '실시간 원가계산 데이터(부가세미포함)_선입선출',";
            strsql += " `price_backa` DOUBLE NOT NULL DEFAULT '0' COMMENT '실시간 원가계산 데이터(부가세포함)_이동평균',";
            strsql += " `price_backa_novat` DOUBLE NOT NULL DEFAULT '0' COMMENT '실시간 원가계산 데이터(부가세미포함)_이동편균',";
            strsql += " `bomtype` TINYINT(4) NOT NULL DEFAULT '0' COMMENT 'bomtype(0:bomlist, 1:setlist, 2:boxlist)',";
            strsql += " `bomtype_seq` INT(11) NOT NULL DEFAULT '0' COMMENT '다중BOM코드',";
            strsql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            strsql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            strsql += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            strsql += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            strsql += " PRIMARY KEY(`midx`),";
            strsql += " INDEX `idx_makelist_m__dealdate` (`dealdate`),";
            strsql += " INDEX `idx_makelist_m__makemode` (`makemode`),";
            strsql += " INDEX `idx_makelist_m__makeord_midx` (`makeord_midx`),";
            strsql += " INDEX `idx_makelist_m__makeord_seq` (`makeord_seq`),";
            strsql += " INDEX `fk_makelist_m__ocode` (`ocode`),";
            strsql += " INDEX `fk_makelist_m__scode` (`scode`),";
            strsql += " INDEX `fk_makelist_m__ccode` (`ccode`),";
            strsql += " INDEX `fk_makelist_m__pcode` (`pcode`),";
            strsql += " INDEX `fk_makelist_m__line_code` (`line_code`),";
            strsql += " INDEX `idx_makelist_m__buy_midx` (`buy_midx`),";
            strsql += " INDEX `idx_makelist_m__buy_seq` (`buy_seq`),";
            strsql += " INDEX `fk_makelist_m__ord_ccode` (`ord_ccode`),";
            // ccode and ord_ccode both reference customers under RESTRICT, with separate indexes.
            // A customer that is the supplier on one record and the outsourcer on another is
            // protected through either column.
            strsql += " CONSTRAINT `fk_makelist_m__ccode` FOREIGN KEY(`ccode`) REFERENCES `customers` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            strsql += " CONSTRAINT `fk_makelist_m__ocode` FOREIGN KEY(`ocode`) REFERENCES `offices` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            strsql += " CONSTRAINT `fk_makelist_m__ord_ccode` FOREIGN KEY(`ord_ccode`) REFERENCES `customers` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            strsql += " CONSTRAINT `fk_makelist_m__pcode` FOREIGN KEY(`pcode`) REFERENCES `product_m` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            strsql += " CONSTRAINT `fk_makelist_m__line_code` FOREIGN KEY(`line_code`) REFERENCES `makeline_m` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            strsql += " CONSTRAINT `fk_makelist_m__scode` FOREIGN KEY(`scode`) REFERENCES `storehouses` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT";
            strsql += " )";
            strsql += " COMMENT = '생산 마스트'";
            strsql += " CHARSET = utf8";
            strsql += " ENGINE = INNODB";
            GVar.Db.ExecuteNonQuery(strsql);

            strsql = "";
            // Materials used by a production record. Deleting the header removes its rows through
            // ON DELETE CASCADE; the product, office or warehouse named on a row can't be deleted.
            // The extra index on midx repeats the leading column of the primary key.
            strsql += "CREATE TABLE `makelist_d` (";
            strsql += " `midx` INT(11) NOT NULL COMMENT '마스터번호',";
            strsql += " `seq` INT(11) NOT NULL DEFAULT '0' COMMENT '순번',";
            strsql += " `pcode` INT(11) NOT NULL COMMENT '상품코드',";
            strsql += " `ocode` INT(11) NOT NULL DEFAULT '1' COMMENT '지점코드',";
            strsql += " `scode` INT(11) NOT NULL DEFAULT '1' COMMENT '창고코드',";
            // unitqty and qty are stored side by side, and the table does not derive one from the
            // other. The badqty and recyleqty columns, added last, default to 0.
            strsql += " `unitqty` DOUBLE NOT NULL DEFAULT '0' COMMENT '단위소요수량',";
            strsql += " `qty` DOUBLE NOT NULL DEFAULT '0' COMMENT '소요수량',";
            strsql += " `price` DOUBLE NOT NULL DEFAULT '0' COMMENT '소요단가',";
            strsql += " `price_backf` DOUBLE NOT NULL DEFAULT '0' COMMENT '실시간 원가계산 데이터(부가세포함)_선입선출',";
            strsql += " `price_backf_novat` DOUBLE NOT NULL DEFAULT '0' COMMENT '실시간 원가계산 데이터(부가세미포함)_선입선출',";
            strsql += " `price_backa` DOUBLE NOT NULL DEFAULT '0' COMMENT '실시간 원가계산 데이터(부가세포함)_이동평균',";
            strsql += " `price_backa_novat` DOUBLE NOT NULL DEFAULT '0' COMMENT '실시간 원가계산 데이터(부가세미포함)_이동편균',";
            strsql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            strsql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            strsql += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            strsql += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            strsql += " `badqty` DOUBLE NOT NULL DEFAULT '0' COMMENT '불량수량',";
            strsql += " `recyleqty` DOUBLE NOT NULL DEFAULT '0' COMMENT '불량재활용',";
            strsql += " PRIMARY KEY(`midx`, `seq`),";
            strsql += " INDEX `fk_makelist_d__midx` (`midx`),";
            strsql += " INDEX `fk_makelist_d__pcode` (`pcode`),";
            strsql += " INDEX `fk_makelist_d__ocode` (`ocode`),";
            strsql += " INDEX `fk_makelist_d__scode` (`scode`),";
            strsql += " CONSTRAINT `fk_makelist_d__midx` FOREIGN KEY(`midx`) REFERENCES `makelist_m` (`midx`) ON UPDATE CASCADE ON DELETE CASCADE,";
            strsql += " CONSTRAINT `fk_makelist_d__ocode` FOREIGN KEY(`ocode`) REFERENCES `offices` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            strsql += " CONSTRAINT `fk_makelist_d__pcode` FOREIGN KEY(`pcode`) REFERENCES `product_m` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT,";
            strsql += " CONSTRAINT `fk_makelist_d__scode` FOREIGN KEY(`scode`) REFERENCES `storehouses` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT";
            strsql += " )";
            strsql += " COMMENT = '생산 디테일'";
            strsql += " CHARSET = utf8";
            strsql += " ENGINE = InnoDB";
            GVar.Db.ExecuteNonQuery(strsql);
            ////////////////////////////////////////////////////////////////////////////////////////

            //10. 생산실적 테이블 //////////////////////////////////////////////////////////////////
            strsql = "";
            // Process results per work-order line, keyed (midx, seq, wseq). trun defaults to 1 and
            // has its own index. Deleting the referenced makeord_d line removes these rows, and
            // through them their makeordlist_d and makeordlist_w rows.
            strsql += "CREATE TABLE `makeordlist_m` (";
            strsql += " `midx` INT(11) NOT NULL COMMENT '마스터번호',";
            strsql += " `seq` INT(11) NOT NULL COMMENT '디테일순번',";
            strsql += " `wseq` INT(11) NOT NULL DEFAULT '0' COMMENT '공정순번',";
            strsql += " `trun` INT(11) NOT NULL DEFAULT '1' COMMENT '공정생산순번',";
            strsql += " `wname` VARCHAR(100) NOT NULL COMMENT '공정명',";
            strsql += " `qty` DOUBLE NOT NULL DEFAULT '0' COMMENT '지시수량',";
            strsql += " `badqty` DOUBLE NOT NULL DEFAULT '0' COMMENT '불량수량',";
            strsql += " `recyleqty` DOUBLE NOT NULL DEFAULT '0' COMMENT '불량재활용',";
            strsql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            strsql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            strsql += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            strsql += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            strsql += " PRIMARY KEY(`midx`, `seq`, `wseq`),";
            strsql += " INDEX `idx_makeordlist_m__trun` (`trun`),";
            strsql += " CONSTRAINT `fk_makeordlist_m__midx_seq` FOREIGN KEY(`midx`, `seq`) REFERENCES `makeord_d` (`midx`, `seq`) ON UPDATE CASCADE ON DELETE CASCADE";
            strsql += " )";
            strsql += " COMMENT = '작업지시서 가공생산실적 마스터'";
            strsql += " CHARSET = utf8";
            strsql += " ENGINE = InnoDB";
            GVar.Db.ExecuteNonQuery(strsql);

            strsql = "";
            // Result products keyed (midx, seq, pcode). The foreign key names only (midx, seq),
            // which are the leading columns of makeordlist_m's primary key. InnoDB accepts a
            // reference to the leading columns of an index, which is what allows this constraint
            // to be created.
            strsql += "CREATE TABLE `makeordlist_d` (";
            strsql += " `midx` INT(11) NOT NULL COMMENT '마스터번호',";
            strsql += " `seq` INT(11) NOT NULL COMMENT '디테일순번',";
            strsql += " `pcode` INT(11) NOT NULL COMMENT '상품코드',";
            strsql += " `qty` DOUBLE NOT NULL DEFAULT '0' COMMENT '수량',";
            strsql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            strsql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            strsql += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            strsql += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            strsql += " PRIMARY KEY(`midx`, `seq`, `pcode`),";
            strsql += " CONSTRAINT `fk_makeordlist_d__midx_seq` FOREIGN KEY(`midx`, `seq`) REFERENCES `makeordlist_m` (`midx`, `seq`) ON UPDATE CASCADE ON DELETE CASCADE";
            strsql += " )";
            strsql += " COMMENT = '작업지시서 가공생산실적 디테일'";
            strsql += " CHARSET = utf8";
            strsql += " ENGINE = InnoDB";
            GVar.Db.ExecuteNonQuery(strsql);
            ////////////////////////////////////////////////////////////////////////////////////////


            //11. 창고 구분 추가(일반, 외주) ////////////////////////////////////////////////////////
            strsql = "ALTER TABLE `storehouses` ADD COLUMN `gubun` TINYINT(1) NOT NULL DEFAULT '0' COMMENT '제조관련 - 구분(0:일반, 1:외주)'";
            GVar.Db.ExecuteNonQuery(strsql);
            ////////////////////////////////////////////////////////////////////////////////////////

            //12. 거래처 정보테이블에 제조관련 컬럼 추가 //////////////////////////////////////////////
            strsql = "ALTER TABLE `customers` ADD COLUMN `maketype` TINYINT(1) NOT NULL DEFAULT '0' COMMENT '제조관련 - 외주처구분(0:일반, 1:외주처)'";
            GVar.Db.ExecuteNonQuery(strsql);

            //13. 상품상세정보테이블에 제조관련 컬럼 추가 //////////////////////////////////////////////
            strsql = "ALTER TABLE `product_d` ADD COLUMN `makeprice` DOUBLE NOT NULL DEFAULT '0' COMMENT '제조관련 - 가공단가'";
            GVar.Db.ExecuteNonQuery(strsql);

            //14. 재고이동테이블에서 생산과 관련된 컬럼 추가 //////////////////////////////////////////////
            strsql = "ALTER TABLE `stock_move` ADD COLUMN `movetype` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '재고이동구분(0:일반창고이동, 1:생산불출)'";
            GVar.Db.ExecuteNonQuery(strsql);
            ////////////////////////////////////////////////////////////////////////////////////////

            ///////기존의 BOM테이블을 BOM라인테이블로 잡코 BOM설정에 대한 해더 테이블을 생성시키자 //////////////////////////////////////////////////////
            strsql = "INSERT INTO `bomlist_seq` (`code`, `name`, `remarks`, `data_created`, `data_creator`, `data_updated`, `data_updater`) VALUES(0, '(미지정)', '', NOW(), 0, NOW(), 0)";
            GVar.Db.ExecuteNonQuery(strsql);

            // Header information per BOM, keyed (bomtype, pcode, seq), so each product has at most
            // one header per list type and alternative set. Unlike bomlist, every reference here
            // cascades on delete. For example, deleting a customer removes each header that names
            // it as outsourcer, and deleting a process category removes headers that use it.
            strsql = "CREATE TABLE `bomlist_link` (";
            strsql += " `bomtype` TINYINT(4) NOT NULL DEFAULT '0' COMMENT 'bomtype(0:bomlist, 1:setlist, 2:boxlist)',";
            strsql += " `pcode` INT(11) NOT NULL COMMENT '상품코드',";
            strsql += " `seq` INT(11) NOT NULL DEFAULT '0' COMMENT '다중BOM코드',";
            strsql += " `ord_ccode` INT(11) NULL DEFAULT NULL COMMENT '외주처',";
            strsql += " `mft_code` INT(11) NOT NULL DEFAULT '1' COMMENT '1:조립공정, 그외 가공공정',";
            strsql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            strsql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            strsql += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            strsql += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            strsql += " PRIMARY KEY(`bomtype`, `pcode`, `seq`),";
            strsql += " INDEX `fk_bomlist_link__pcode` (`pcode`),";
            strsql += " INDEX `fk_bomlist_link__seq` (`seq`),";
            strsql += " INDEX `fk_bomlist_link__ccode` (`ord_ccode`),";
            strsql += " INDEX `fk_bomlist_link__mft_code` (`mft_code`),";
            strsql += " CONSTRAINT `fk_bomlist_link__ccode` FOREIGN KEY(`ord_ccode`) REFERENCES `customers` (`code`) ON UPDATE CASCADE ON DELETE CASCADE,";
            strsql += " CONSTRAINT `fk_bomlist_link__mft_code` FOREIGN KEY(`mft_code`) REFERENCES `mft_process_m` (`code`) ON UPDATE CASCADE ON DELETE CASCADE,";
            strsql += " CONSTRAINT `fk_bomlist_link__pcode` FOREIGN KEY(`pcode`) REFERENCES `product_m` (`code`) ON UPDATE CASCADE ON DELETE CASCADE,";
            strsql += " CONSTRAINT `fk_bomlist_link__seq` FOREIGN KEY(`seq`) REFERENCES `bomlist_seq` (`code`) ON UPDATE CASCADE ON DELETE CASCADE";
            strsql += " )";
            strsql += " COMMENT = 'BOM리스트 추가정보'";
            strsql += " CHARSET = utf8";
            strsql += " ENGINE = InnoDB";
            GVar.Db.ExecuteNonQuery(strsql);


            // This table mirrors bomlist_link for the reverse BOM, with the same key and the same
            // cascade rules. Its indexes and constraints carry their own prefix so their names
            // stay unique in the database.
            strsql = "CREATE TABLE `bomlist_yeo_link` (";
            strsql += " `bomtype` TINYINT(4) NOT NULL DEFAULT '0' COMMENT 'bomtype(0:bomlist, 1:setlist, 2:boxlist)',";
            strsql += " `pcode` INT(11) NOT NULL COMMENT '상품코드',";
            strsql += " `seq` INT(11) NOT NULL DEFAULT '0' COMMENT '다중BOM코드',";
            strsql += " `ord_ccode` INT(11) NULL DEFAULT NULL COMMENT '외주처',";
            strsql += " `mft_code` INT(11) NOT NULL DEFAULT '1' COMMENT '1:조립공정, 그외 가공공정',";
            strsql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            strsql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            strsql += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            strsql += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            strsql += " PRIMARY KEY(`bomtype`, `pcode`, `seq`),";
            strsql += " INDEX `fk_bomlist_yeo_link__pcode` (`pcode`),";
            strsql += " INDEX `fk_bomlist_yeo_link__seq` (`seq`),";
            strsql += " INDEX `fk_bomlist_yeo_link__ccode` (`ord_ccode`),";
            strsql += " INDEX `fk_bomlist_yeo_link__mft_code` (`mft_code`),";
            strsql += " CONSTRAINT `fk_bomlist_yeo_link__ccode` FOREIGN KEY(`ord_ccode`) REFERENCES `customers` (`code`) ON UPDATE CASCADE ON DELETE CASCADE,";
            strsql += " CONSTRAINT `fk_bomlist_yeo_link__mft_code` FOREIGN KEY(`mft_code`) REFERENCES `mft_process_m` (`code`) ON UPDATE CASCADE ON DELETE CASCADE,";
            strsql += " CONSTRAINT `fk_bomlist_yeo_link__pcode` FOREIGN KEY(`pcode`) REFERENCES `product_m` (`code`) ON UPDATE CASCADE ON DELETE CASCADE,";
            strsql += " CONSTRAINT `fk_bomlist_yeo_link__seq` FOREIGN KEY(`seq`) REFERENCES `bomlist_seq` (`code`) ON UPDATE CASCADE ON DELETE CASCADE";
            strsql += " )";
            strsql += " COMMENT = '역BOM리스트 추가정보'";
            strsql += " CHARSET = utf8";
            strsql += " ENGINE = InnoDB";
            GVar.Db.ExecuteNonQuery(strsql);


            ///////기존의 작업지시서_W를 작업지시서_LINE으로 잡코 작업지시 라인들을 setting함 //////////////////////////////////////////////////////
            strsql = "CREATE TABLE `makeordlist_w` (";
            strsql += " `midx` INT(11) NOT NULL COMMENT '마스터번호',";
            strsql += " `seq` INT(11) NOT NULL COMMENT '디테일순번',";
            strsql += " `pcode` INT(11) NOT NULL COMMENT '상품코드',";
            strsql += " `ord_ccode` INT(11) NULL DEFAULT NULL COMMENT '외주처',";
            // qty is a plain DOUBLE, so fractional quantities are kept as they are, like the qty
            // columns in the other tables.
            strsql += " `qty` DOUBLE NOT NULL DEFAULT '0' COMMENT '수량',";
            // makeyn is a separate flag from ord_ccode, so a row can name an outsourcer and still
            // hold 0.
            strsql += " `makeyn` TINYINT(1) NOT NULL DEFAULT '0' COMMENT '외주처리여부(0:처리안함, 1:처리함)',";
            strsql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            strsql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            strsql += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            strsql += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            strsql += " PRIMARY KEY(`midx`, `seq`, `pcode`),";
            strsql += " INDEX `fk_makeordlist_w__ord_ccode` (`ord_ccode`),";
            strsql += " CONSTRAINT `fk_makeordlist_w__midx_seq` FOREIGN KEY(`midx`, `seq`) REFERENCES `makeordlist_m` (`midx`, `seq`) ON UPDATE CASCADE ON DELETE CASCADE,";
            strsql += " CONSTRAINT `fk_makeordlist_w__ord_ccode` FOREIGN KEY(`ord_ccode`) REFERENCES `customers` (`code`) ON UPDATE CASCADE ON DELETE RESTRICT";
            strsql += " )";
            strsql += " COMMENT = '작업지시서 가공생산실적 외주처리'";
            strsql += " CHARSET = utf8";
            strsql += " ENGINE = InnoDB";
            GVar.Db.ExecuteNonQuery(strsql);

            //99. 생산 사용자 권한 값 넣기 ///////////////////////////////////////////////////////////////////////
            strsql = "";
            // Category 91 has to be inserted before the items below, which carry it in
            // auth_cate_code. If a category 91 already exists, this insert fails on the duplicate
            // key.
            strsql += "INSERT INTO `authority_category` (`code`, `name`, `data_created`)";
            strsql += " VALUES";
            strsql += " (91, '생산관리', NOW())";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "";
            // Each screen item is registered with all four permission kinds available and with
            // use_pda and use_android set to 0. The code column holds the screen key string that
            // the matching authority_set rows repeat.
            strsql += "INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `use_pda`, `use_android`, `data_created`, `auth_cate_code`, `code`, `name`)";
            strsql += " VALUES";
            strsql += " (1, 1, 1, 1, 0, 0, NOW(), 91, 'BomListManageUC_JEONG', 'BOM 정보관리 (정방향)')";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "";
            strsql += "INSERT INTO `authority_set` (auth_group_code, auth_item_code, view_auth_allow, input_auth_allow, edit_auth_allow, del_auth_allow, data_created)";
            // The SELECT DISTINCT copies the new item into every permission group that already has
            // any row in authority_set, with all four rights granted. For example, if groups 1, 2
            // and 5 appear there, three rows are added. If authority_set is empty, nothing is
            // added and no group gains access.
            strsql += " SELECT DISTINCT auth_group_code, 'BomListManageUC_JEONG', 1, 1, 1, 1, NOW() FROM authority_set";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "";
            strsql += "INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `use_pda`, `use_android`, `data_created`, `auth_cate_code`, `code`, `name`)";
            strsql += " VALUES";
            strsql += " (1, 1, 1, 1, 0, 0, NOW(), 91, 'BomListManageUC_YEO', 'BOM 정보관리 (역방향)')";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "";
            strsql += "INSERT INTO `authority_set` (auth_group_code, auth_item_code, view_auth_allow, input_auth_allow, edit_auth_allow, del_auth_allow, data_created)";
            // This runs after the previous grant has already added rows. DISTINCT on
            // auth_group_code still yields the same set of groups, so each group gets exactly one
            // row for this item, not one per existing grant.
            strsql += " SELECT DISTINCT auth_group_code, 'BomListManageUC_YEO', 1, 1, 1, 1, NOW() FROM authority_set";
            GVar.Db.ExecuteNonQuery(strsql);

            strsql = "";
            strsql += "INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `use_pda`, `use_android`, `data_created`, `auth_cate_code`, `code`, `name`)";
            strsql += " VALUES";
            // Every screen item from here on follows the same pair: register the item under
            // category 91, then grant it to every group found in authority_set. Each grant runs
            // right after its own item insert.
            strsql += " (1, 1, 1, 1, 0, 0, NOW(), 91, 'MakeProcessInfoManageUC', '생산공정 정보관리')";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "";
            strsql += "INSERT INTO `authority_set` (auth_group_code, auth_item_code, view_auth_allow, input_auth_allow, edit_auth_allow, del_auth_allow, data_created)";
            strsql += " SELECT DISTINCT auth_group_code, 'MakeProcessInfoManageUC', 1, 1, 1, 1, NOW() FROM authority_set";
            GVar.Db.ExecuteNonQuery(strsql);

            strsql = "";
            strsql += "INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `use_pda`, `use_android`, `data_created`, `auth_cate_code`, `code`, `name`)";
            strsql += " VALUES";
            strsql += " (1, 1, 1, 1, 0, 0, NOW(), 91, 'MakeLineInfoManageUC', '생산 라인 관리')";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "";
            strsql += "INSERT INTO `authority_set` (auth_group_code, auth_item_code, view_auth_allow, input_auth_allow, edit_auth_allow, del_auth_allow, data_created)";
            strsql += " SELECT DISTINCT auth_group_code, 'MakeLineInfoManageUC', 1, 1, 1, 1, NOW() FROM authority_set";
            GVar.Db.ExecuteNonQuery(strsql);

            strsql = "";
            strsql += "INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `use_pda`, `use_android`, `data_created`, `auth_cate_code`, `code`, `name`)";
            strsql += " VALUES";
            strsql += " (1, 1, 1, 1, 0, 0, NOW(), 91, 'MakeMapManageUC', '생산설계도면 정보관리')";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "";
            strsql += "INSERT INTO `authority_set` (auth_group_code, auth_item_code, view_auth_allow, input_auth_allow, edit_auth_allow, del_auth_allow, data_created)";
            strsql += " SELECT DISTINCT auth_group_code, 'MakeMapManageUC', 1, 1, 1, 1, NOW() FROM authority_set";
            GVar.Db.ExecuteNonQuery(strsql);

            strsql = "";
            strsql += "INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `use_pda`, `use_android`, `data_created`, `auth_cate_code`, `code`, `name`)";
            strsql += " VALUES";
            strsql += " (1, 1, 1, 1, 0, 0, NOW(), 91, 'MakeProdPathManageUC', '생산품작업경로설정')";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "";
            strsql += "INSERT INTO `authority_set` (auth_group_code, auth_item_code, view_auth_allow, input_auth_allow, edit_auth_allow, del_auth_allow, data_created)";
            strsql += " SELECT DISTINCT auth_group_code, 'MakeProdPathManageUC', 1, 1, 1, 1, NOW() FROM authority_set";
            GVar.Db.ExecuteNonQuery(strsql);

            strsql = "";
            strsql += "INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `use_pda`, `use_android`, `data_created`, `auth_cate_code`, `code`, `name`)";
            strsql += " VALUES";
            // Requests, confirmation and planning each get their own item, so their access can
            // later be set per group independently, even though every group starts with full
            // rights on all of them.
            strsql += " (1, 1, 1, 1, 0, 0, NOW(), 91, 'MakeRequestManageUC', '생산의뢰등록관리')";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "";
            strsql += "INSERT INTO `authority_set` (auth_group_code, auth_item_code, view_auth_allow, input_auth_allow, edit_auth_allow, del_auth_allow, data_created)";
            strsql += " SELECT DISTINCT auth_group_code, 'MakeRequestManageUC', 1, 1, 1, 1, NOW() FROM authority_set";
            GVar.Db.ExecuteNonQuery(strsql);

            strsql = "";
            strsql += "INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `use_pda`, `use_android`, `data_created`, `auth_cate_code`, `code`, `name`)";
            strsql += " VALUES";
            strsql += " (1, 1, 1, 1, 0, 0, NOW(), 91, 'MakeConfirmManageUC', '생산의뢰확정관리')";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "";
            strsql += "INSERT INTO `authority_set` (auth_group_code, auth_item_code, view_auth_allow, input_auth_allow, edit_auth_allow, del_auth_allow, data_created)";
            strsql += " SELECT DISTINCT auth_group_code, 'MakeConfirmManageUC', 1, 1, 1, 1, NOW() FROM authority_set";
            GVar.Db.ExecuteNonQuery(strsql);

            strsql = "";
            strsql += "INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `use_pda`, `use_android`, `data_created`, `auth_cate_code`, `code`, `name`)";
            strsql += " VALUES";
            strsql += " (1, 1, 1, 1, 0, 0, NOW(), 91, 'MakePlanManageUC', '생산계획등록관리')";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "";
            strsql += "INSERT INTO `authority_set` (auth_group_code, auth_item_code, view_auth_allow, input_auth_allow, edit_auth_allow, del_auth_allow, data_created)";
            strsql += " SELECT DISTINCT auth_group_code, 'MakePlanManageUC', 1, 1, 1, 1, NOW() FROM authority_set";
            GVar.Db.ExecuteNonQuery(strsql);


            strsql = "";
            strsql += "INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `use_pda`, `use_android`, `data_created`, `auth_cate_code`, `code`, `name`)";
            strsql += " VALUES";
            // Work-order entry, order-to-purchase processing, material dispensing and result entry
            // each get their own item. The forward and reverse variants of a screen are separate
            // codes with separate grants.
            strsql += " (1, 1, 1, 1, 0, 0, NOW(), 91, 'MakeOrdManageUC_JEONG_NORMAL', '작업지시 등록')";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "";
            strsql += "INSERT INTO `authority_set` (auth_group_code, auth_item_code, view_auth_allow, input_auth_allow, edit_auth_allow, del_auth_allow, data_created)";
            strsql += " SELECT DISTINCT auth_group_code, 'MakeOrdManageUC_JEONG_NORMAL', 1, 1, 1, 1, NOW() FROM authority_set";
            GVar.Db.ExecuteNonQuery(strsql);

            strsql = "";
            strsql += "INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `use_pda`, `use_android`, `data_created`, `auth_cate_code`, `code`, `name`)";
            strsql += " VALUES";
            strsql += " (1, 1, 1, 1, 0, 0, NOW(), 91, 'MakeProdBuyPlanManageUC', '지시대발주처리')";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "";
            strsql += "INSERT INTO `authority_set` (auth_group_code, auth_item_code, view_auth_allow, input_auth_allow, edit_auth_allow, del_auth_allow, data_created)";
            strsql += " SELECT DISTINCT auth_group_code, 'MakeProdBuyPlanManageUC', 1, 1, 1, 1, NOW() FROM authority_set";
            GVar.Db.ExecuteNonQuery(strsql);


            strsql = "";
            strsql += "INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `use_pda`, `use_android`, `data_created`, `auth_cate_code`, `code`, `name`)";
            strsql += " VALUES";
            strsql += " (1, 1, 1, 1, 0, 0, NOW(), 91, 'MakeProdDispenseManageUC', '생산불출관리(원재료)')";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "";
            strsql += "INSERT INTO `authority_set` (auth_group_code, auth_item_code, view_auth_allow, input_auth_allow, edit_auth_allow, del_auth_allow, data_created)";
            strsql += " SELECT DISTINCT auth_group_code, 'MakeProdDispenseManageUC', 1, 1, 1, 1, NOW() FROM authority_set";
            GVar.Db.ExecuteNonQuery(strsql);


            strsql = "";
            strsql += "INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `use_pda`, `use_android`, `data_created`, `auth_cate_code`, `code`, `name`)";
            strsql += " VALUES";
            strsql += " (1, 1, 1, 1, 0, 0, NOW(), 91, 'MakeOrdResultManageUC_JEONG', '작업지시 실적등록')";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "";
            strsql += "INSERT INTO `authority_set` (auth_group_code, auth_item_code, view_auth_allow, input_auth_allow, edit_auth_allow, del_auth_allow, data_created)";
            strsql += " SELECT DISTINCT auth_group_code, 'MakeOrdResultManageUC_JEONG', 1, 1, 1, 1, NOW() FROM authority_set";
            GVar.Db.ExecuteNonQuery(strsql);


            strsql = "";
            strsql += "INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `use_pda`, `use_android`, `data_created`, `auth_cate_code`, `code`, `name`)";
            strsql += " VALUES";
            strsql += " (1, 1, 1, 1, 0, 0, NOW(), 91, 'MakeSlipManageUC_NORMAL', '생산등록')";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "";
            strsql += "INSERT INTO `authority_set` (auth_group_code, auth_item_code, view_auth_allow, input_auth_allow, edit_auth_allow, del_auth_allow, data_created)";
            strsql += " SELECT DISTINCT auth_group_code, 'MakeSlipManageUC_NORMAL', 1, 1, 1, 1, NOW() FROM authority_set";
            GVar.Db.ExecuteNonQuery(strsql);


            strsql = "";
            strsql += "INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `use_pda`, `use_android`, `data_created`, `auth_cate_code`, `code`, `name`)";
            strsql += " VALUES";
            // The reverse-production screens use their own codes, distinct from the forward ones.
            // A group's rights on a reverse screen can therefore differ from its rights on the
            // forward screen once edited.
            strsql += " (1, 1, 1, 1, 0, 0, NOW(), 91, 'MakeOrdResultNewManageUC_YEO_NORMAL', '작업지시 등록(역생산)')";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "";
            strsql += "INSERT INTO `authority_set` (auth_group_code, auth_item_code, view_auth_allow, input_auth_allow, edit_auth_allow, del_auth_allow, data_created)";
            strsql += " SELECT DISTINCT auth_group_code, 'MakeOrdResultNewManageUC_YEO_NORMAL', 1, 1, 1, 1, NOW() FROM authority_set";
            GVar.Db.ExecuteNonQuery(strsql);


            strsql = "";
            strsql += "INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `use_pda`, `use_android`, `data_created`, `auth_cate_code`, `code`, `name`)";
            strsql += " VALUES";
            strsql += " (1, 1, 1, 1, 0, 0, NOW(), 91, 'MakeYeoSlipManageUC_NORMAL', '생산등록(역생산)')";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "";
            strsql += "INSERT INTO `authority_set` (auth_group_code, auth_item_code, view_auth_allow, input_auth_allow, edit_auth_allow, del_auth_allow, data_created)";
            strsql += " SELECT DISTINCT auth_group_code, 'MakeYeoSlipManageUC_NORMAL', 1, 1, 1, 1, NOW() FROM authority_set";
            GVar.Db.ExecuteNonQuery(strsql);


            strsql = "";
            strsql += "INSERT INTO `authority_item` (`view_auth_able`, `input_auth_able`, `edit_auth_able`, `del_auth_able`, `use_pda`, `use_android`, `data_created`, `auth_cate_code`, `code`, `name`)";
            strsql += " VALUES";
            // The progress report is the last item registered. Every screen item inserted in this
            // method is in category 91 and is granted with all four rights to the groups present
            // in authority_set.
            strsql += " (1, 1, 1, 1, 0, 0, NOW(), 91, 'MakeProcessReportUC', '생산공정별 진행현황')";
            GVar.Db.ExecuteNonQuery(strsql);
            strsql = "";
            strsql += "INSERT INTO `authority_set` (auth_group_code, auth_item_code, view_auth_allow, input_auth_allow, edit_auth_allow, del_auth_allow, data_created)";
            strsql += " SELECT DISTINCT auth_group_code, 'MakeProcessReportUC', 1, 1, 1, 1, NOW() FROM authority_set";
            GVar.Db.ExecuteNonQuery(strsql);

            // true is returned unconditionally. No earlier statement's result is read, so the
            // value only shows that execution reached the end of the method.
            return true;
        }
    }
}
