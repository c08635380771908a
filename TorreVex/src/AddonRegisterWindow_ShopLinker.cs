/*
 * Database upgrade steps for the register window, each running hand-built MySQL statements through
 * GVar.Db and then returning true. DbUpdate_ShopLinker creates a seeded code dictionary and
 * several slinker_* mapping tables, and adds a unique code column to product_m.
 * DbUpdate_PointIndex adds lookup indexes on point columns. DbUpdate_OfficesDirector adds an
 * office type column and a parent/child office link table, then fills that table from the existing
 * offices. The CREATE TABLE and ADD COLUMN statements have no IF NOT EXISTS guard, so each step
 * expects a schema that does not yet contain its objects.
 */
namespace TorreVex
{
    public partial class AddonRegisterWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Builds each statement by appending to vSql, runs it, then reassigns vSql for the next
        /// one, so the reset with "=" at the start of each block must stay. The foreign keys below
        /// need the customers, product_m, sale_ord_d and sale_d tables to already exist as InnoDB
        /// tables with matching key columns; otherwise the matching CREATE TABLE cannot add its
        /// constraint.
        /// </summary>
        private bool DbUpdate_ShopLinker()
        {
            string vSql = string.Empty;

            #region slinker_code

            // The key is (cate_code, code), so the same code string such as '001' can recur under
            // different categories. Category 0 holds sale statuses, 1 holds delivery charge types,
            // 2 holds tax types and 3 holds couriers, as the remarks column of each seed row
            // shows.
            vSql = " CREATE TABLE `slinker_code` (";
            vSql += " `cate_code` INT(11) NOT NULL COMMENT '카테고리 코드',";
            vSql += " `code` VARCHAR(20) NOT NULL COMMENT '코드',";
            vSql += " `name` VARCHAR(100) NOT NULL COMMENT '코드명',";
            vSql += " `remarks` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '비고',";
            vSql += " PRIMARY KEY (`cate_code`, `code`)";
            vSql += " )";
            vSql += " COMMENT='샵링커 코드사전'";
            vSql += " CHARSET = utf8";
            vSql += " ENGINE=InnoDB";
            GVar.Db.ExecuteNonQuery(vSql);

            // All seed rows go in one multi-row INSERT, so a duplicate (cate_code, code) pair
            // anywhere in the list makes the whole statement fail. Names may repeat, and some
            // courier names do appear under more than one code, because only the pair is unique.
            vSql = " INSERT INTO `slinker_code` (`cate_code`, `code`, `name`, `remarks`) ";
            vSql += " VALUES ";
            vSql += " (0, '001', '판매중', '샵링커상품판매상태'),";
            vSql += " (0, '002', '대기중', '샵링커상품판매상태'),";
            vSql += " (0, '003', '판매중지', '샵링커상품판매상태'),";
            vSql += " (0, '004', '품절', '샵링커상품판매상태'),";
            vSql += " (0, '005', '삭제', '샵링커상품판매상태'),";
            vSql += " (0, '006', '판매종료', '샵링커상품판매상태'),";
            vSql += " (1, '001', '무료', '샵링커배송비형태'),";
            vSql += " (1, '002', '착불', '샵링커배송비형태'),";
            vSql += " (1, '003', '착불 선결제', '샵링커배송비형태'),";
            vSql += " (1, '004', '3만원이상무료', '샵링커배송비형태'),";
            vSql += " (1, '005', '5만원이상무료', '샵링커배송비형태'),";
            vSql += " (1, '006', '7만원이상무료', '샵링커배송비형태'),";
            vSql += " (1, '007', '10만원이상무료', '샵링커배송비형태'),";
            vSql += " (1, '008', '4만원이상무료', '샵링커배송비형태'),";
            vSql += " (1, '009', '9800원이상무료', '샵링커배송비형태'),";
            vSql += " (1, '010', '2만원이상무료', '샵링커배송비형태'),";
            vSql += " (1, '011', '6만원이상무료', '샵링커배송비형태'),";
            vSql += " (1, '012', '수도권 무료배송', '샵링커배송비형태'),";
            vSql += " (2, '001', '과세', '샵링커과면세구분'),";
            vSql += " (2, '002', '면세', '샵링커과면세구분'),";
            vSql += " (2, '003', '영수증여부', '샵링커과면세구분'),";
            vSql += " (2, '004', '비과세', '샵링커과면세구분'),";
            vSql += " (2, '005', '영세', '샵링커과면세구분'),";
            // Courier codes use the form 'delvNNNN' instead of the three-digit codes of categories
            // 0–2, and the sequence skips delv0022.
            vSql += " (3, 'delv0001', 'HTH(삼성택배)', '샵링커택배사'),";
            vSql += " (3, 'delv0002', '우체국택배', '샵링커택배사'),";
            vSql += " (3, 'delv0003', '훼미리택배', '샵링커택배사'),";
            vSql += " (3, 'delv0004', 'CJGLS택배', '샵링커택배사'),";
            vSql += " (3, 'delv0005', 'KGB택배', '샵링커택배사'),";
            vSql += " (3, 'delv0006', '로젠택배', '샵링커택배사'),";
            vSql += " (3, 'delv0007', '트라넷', '샵링커택배사'),";
            vSql += " (3, 'delv0008', '롯데택배', '샵링커택배사'),";
            vSql += " (3, 'delv0009', 'KGB특급택배', '샵링커택배사'),";
            vSql += " (3, 'delv0010', '한진택배', '샵링커택배사'),";
            vSql += " (3, 'delv0011', '아주택배', '샵링커택배사'),";
            vSql += " (3, 'delv0012', '옐로우캡', '샵링커택배사'),";
            vSql += " (3, 'delv0013', 'KT로지스', '샵링커택배사'),";
            vSql += " (3, 'delv0014', '대한통운', '샵링커택배사'),";
            vSql += " (3, 'delv0015', '이클라인택배', '샵링커택배사'),";
            vSql += " (3, 'delv0016', '편의점택배', '샵링커택배사'),";
            vSql += " (3, 'delv0017', '에버런택배', '샵링커택배사'),";
            vSql += " (3, 'delv0018', '건영택배', '샵링커택배사'),";
            vSql += " (3, 'delv0019', '벨익스프레스', '샵링커택배사'),";
            vSql += " (3, 'delv0020', '양양택배', '샵링커택배사'),";
            vSql += " (3, 'delv0021', '일양택배', '샵링커택배사'),";
            vSql += " (3, 'delv0023', '고려택배', '샵링커택배사'),";
            vSql += " (3, 'delv0024', '사가와익스프레스', '샵링커택배사'),";
            vSql += " (3, 'delv0025', '오렌지택배', '샵링커택배사'),";
            vSql += " (3, 'delv0026', '경동택배', '샵링커택배사'),";
            vSql += " (3, 'delv0027', '동서택배', '샵링커택배사'),";
            vSql += " (3, 'delv0028', '한국택배', '샵링커택배사'),";
            vSql += " (3, 'delv0029', '천일택배', '샵링커택배사'),";
            vSql += " (3, 'delv0030', '중앙택배', '샵링커택배사'),";
            vSql += " (3, 'delv0031', '대신택배', '샵링커택배사'),";
            vSql += " (3, 'delv0032', '국제특송', '샵링커택배사'),";
            vSql += " (3, 'delv0033', '삼조택배', '샵링커택배사'),";
            vSql += " (3, 'delv0034', '쥬코택배', '샵링커택배사'),";
            vSql += " (3, 'delv0035', '호남택배', '샵링커택배사'),";
            vSql += " (3, 'delv0036', '현신택배', '샵링커택배사'),";
            vSql += " (3, 'delv0037', '해동청', '샵링커택배사'),";
            vSql += " (3, 'delv0038', '신세계', '샵링커택배사'),";
            vSql += " (3, 'delv0039', '용운통운', '샵링커택배사'),";
            vSql += " (3, 'delv0040', '인로스', '샵링커택배사'),";
            vSql += " (3, 'delv0041', '삼성택배(HTH)', '샵링커택배사'),";
            vSql += " (3, 'delv0042', '신세계택배(SEDEX)', '샵링커택배사'),";
            vSql += " (3, 'delv0043', '사가와택배', '샵링커택배사'),";
            vSql += " (3, 'delv0044', '벨익스프레스', '샵링커택배사'),";
            vSql += " (3, 'delv0045', 'WPX택배', '샵링커택배사'),";
            vSql += " (3, 'delv0046', '우체국택배', '샵링커택배사'),";
            vSql += " (3, 'delv0047', 'CJGLS', '샵링커택배사'),";
            vSql += " (3, 'delv0048', '삼영택배', '샵링커택배사'),";
            vSql += " (3, 'delv0049', '업체직송', '샵링커택배사'),";
            vSql += " (3, 'delv0050', '뉴한국택배물류', '샵링커택배사'),";
            vSql += " (3, 'delv0051', '이클라인', '샵링커택배사'),";
            vSql += " (3, 'delv0052', '우편등기', '샵링커택배사'),";
            vSql += " (3, 'delv0053', '주코택배', '샵링커택배사'),";
            vSql += " (3, 'delv0054', 'KGB', '샵링커택배사'),";
            vSql += " (3, 'delv0055', '후다닥(퀵)', '샵링커택배사'),";
            vSql += " (3, 'delv0056', '제니엘택배', '샵링커택배사'),";
            vSql += " (3, 'delv0057', '코덱스택배', '샵링커택배사'),";
            vSql += " (3, 'delv0058', '스마일택배', '샵링커택배사'),";
            vSql += " (3, 'delv0059', '대신화물택배', '샵링커택배사'),";
            vSql += " (3, 'delv0060', 'KT로직스택배', '샵링커택배사'),";
            vSql += " (3, 'delv0061', '꼬모택배', '샵링커택배사'),";
            vSql += " (3, 'delv0062', '리브로배송', '샵링커택배사'),";
            vSql += " (3, 'delv0063', 'CJGLS', '샵링커택배사'),";
            vSql += " (3, 'delv0064', '쎄덱스택배', '샵링커택배사'),";
            vSql += " (3, 'delv0065', 'wpx택배', '샵링커택배사'),";
            vSql += " (3, 'delv0066', '하나로택배', '샵링커택배사'),";
            vSql += " (3, 'delv0067', '동부익스프레스', '샵링커택배사'),";
            vSql += " (3, 'delv0068', '정안씨엘에스', '샵링커택배사'),";
            vSql += " (3, 'delv0069', '일반우편', '샵링커택배사'),";
            vSql += " (3, 'delv0070', '로엑스택배', '샵링커택배사'),";
            vSql += " (3, 'delv0071', '비즈메카', '샵링커택배사'),";
            vSql += " (3, 'delv0072', '평강물류', '샵링커택배사'),";
            vSql += " (3, 'delv0073', '부경물류', '샵링커택배사'),";
            vSql += " (3, 'delv0074', '밀양화물', '샵링커택배사'),";
            vSql += " (3, 'delv0075', '에이스물류', '샵링커택배사'),";
            vSql += " (3, 'delv0076', '호남화물', '샵링커택배사'),";
            vSql += " (3, 'delv0077', '성훈물류', '샵링커택배사'),";
            vSql += " (3, 'delv0078', '네덱스', '샵링커택배사'),";
            vSql += " (3, 'delv0079', '이노지스택배', '샵링커택배사'),";
            vSql += " (3, 'delv0080', '동원택배', '샵링커택배사'),";
            vSql += " (3, 'delv0081', '한의사랑', '샵링커택배사'),";
            vSql += " (3, 'delv0082', '선경물류', '샵링커택배사'),";
            vSql += " (3, 'delv0083', '백산물류', '샵링커택배사'),";
            vSql += " (3, 'delv0084', '영진물류', '샵링커택배사'),";
            vSql += " (3, 'delv0085', 'EMS', '샵링커택배사'),";
            vSql += " (3, 'delv0086', 'sc로지스', '샵링커택배사'),";
            vSql += " (3, 'delv0087', '지산물류', '샵링커택배사'),";
            vSql += " (3, 'delv0088', '방문수령', '샵링커택배사'),";
            vSql += " (3, 'delv0089', '퀵배송(퀵서비스)', '샵링커택배사'),";
            vSql += " (3, 'delv0090', '화물(가구직배송)', '샵링커택배사'),";
            vSql += " (3, 'delv0091', 'GTX택배', '샵링커택배사'),";
            vSql += " (3, 'delv0092', '한진정기화물', '샵링커택배사'),";
            vSql += " (3, 'delv0093', '한덱스', '샵링커택배사'),";
            vSql += " (3, 'delv0094', 'CJ대한통운', '샵링커택배사'),";
            vSql += " (3, 'delv0095', '굿모닝택배', '샵링커택배사'),";
            vSql += " (3, 'delv0096', '국제등기', '샵링커택배사'),";
            vSql += " (3, 'delv0097', 'ACI', '샵링커택배사'),";
            vSql += " (3, 'delv0098', 'TNT', '샵링커택배사'),";
            vSql += " (3, 'delv0099', '익스델', '샵링커택배사'),";
            vSql += " (3, 'delv0100', 'UPS', '샵링커택배사'),";
            vSql += " (3, 'delv0101', '합동택배', '샵링커택배사'),";
            vSql += " (3, 'delv0102', '지하철택배', '샵링커택배사'),";
            vSql += " (3, 'delv0103', '드림택배(구:KG로지스택배)', '샵링커택배사'),";
            vSql += " (3, 'delv0104', '드림택배(구:KG로지스)', '샵링커택배사'),";
            vSql += " (3, 'delv0105', '용마로지스', '샵링커택배사'),";
            vSql += " (3, 'delv0106', 'GSI Express', '샵링커택배사'),";
            vSql += " (3, 'delv0107', 'CJ KOREA (Global)', '샵링커택배사'),";
            vSql += " (3, 'delv0108', '페덱스(FEDEX)', '샵링커택배사'),";
            vSql += " (3, 'delv0109', 'CJ GLS(HTH통합)', '샵링커택배사'),";
            vSql += " (3, 'delv0110', 'GTX로지스', '샵링커택배사'),";
            vSql += " (3, 'delv0111', '배송없음', '샵링커택배사'),";
            vSql += " (3, 'delv0112', 'CJ대한통운(국제특송)', '샵링커택배사'),";
            vSql += " (3, 'delv0113', '현대로지스틱스(국제특송)', '샵링커택배사'),";
            vSql += " (3, 'delv0114', '동부대우전자', '샵링커택배사'),";
            vSql += " (3, 'delv0115', '.', '샵링커택배사'),";
            vSql += " (3, 'delv0116', '우체국 EMS', '샵링커택배사'),";
            vSql += " (3, 'delv0117', '범한판토스', '샵링커택배사'),";
            vSql += " (3, 'delv0118', '세방택배', '샵링커택배사'),";
            vSql += " (3, 'delv0119', '농협택배', '샵링커택배사'),";
            vSql += " (3, 'delv0120', 'SLX택배', '샵링커택배사'),";
            vSql += " (3, 'delv0121', '성원글로벌', '샵링커택배사'),";
            vSql += " (3, 'delv0122', 'HI택배', '샵링커택배사'),";
            // This row closes the VALUES list and has no trailing comma, so a row added after it
            // needs a comma placed on this line.
            vSql += " (3, 'delv9999', '기타', '샵링커택배사')";
            GVar.Db.ExecuteNonQuery(vSql);
            #endregion

            #region slinker_cust

            // The auto-increment surrogate key lets one customer (ccode) own several custname
            // rows. The index on custname supports lookup from an external name back to a
            // customer. Deleting a customer cascades and removes its mappings.
            vSql = " CREATE TABLE `slinker_cust` (";
            vSql += " `code` INT(11) NOT NULL AUTO_INCREMENT COMMENT '고유번호',";
            vSql += " `ccode` INT(11) NOT NULL COMMENT '거래처코드',";
            vSql += " `custname` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '샵링커거래처명',";
            vSql += " PRIMARY KEY (`code`),";
            vSql += " INDEX `idx_slinker_cust__ccode` (`ccode`),";
            vSql += " INDEX `idx_slinker_cust__custname` (`custname`),";
            vSql += " CONSTRAINT `fk_slinker_cust__ccode` FOREIGN KEY (`ccode`) REFERENCES `customers` (`code`) ON UPDATE CASCADE ON DELETE CASCADE";
            vSql += " )";
            vSql += " COMMENT='샵링커 거래처 매핑 테이블'";
            vSql += " CHARSET = utf8";
            vSql += " ENGINE=InnoDB";
            GVar.Db.ExecuteNonQuery(vSql);

            #endregion

            #region slinker_mall

            // Because mall_id is the primary key, each mall id maps to exactly one customer, while
            // one customer can hold many malls. Rows go away when their customer is deleted.
            vSql = " CREATE TABLE `slinker_mall` (";
            vSql += " `mall_id` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '쇼핑몰ID',";
            vSql += " `mall_name` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '쇼핑몰명',";
            vSql += " `ccode` INT(11) NOT NULL COMMENT '거래처코드',";
            vSql += " PRIMARY KEY (`mall_id`),";
            vSql += " INDEX `fk_slinker_mall__ccode` (`ccode`),";
            vSql += " CONSTRAINT `fk_slinker_mall__ccode` FOREIGN KEY (`ccode`) REFERENCES `customers` (`code`) ON UPDATE CASCADE ON DELETE CASCADE";
            vSql += " )";
            vSql += " COMMENT='샵링커 쇼핑몰 매핑 테이블'";
            vSql += " CHARSET = utf8";
            vSql += " ENGINE=InnoDB";
            GVar.Db.ExecuteNonQuery(vSql);

            #endregion

            #region slinker_prod

            // The key (synctype, pcode, product_id) lets one product map to several external
            // product ids, and one external id map to several products, separately for each
            // synctype value. Per its column comment, synctype 1 matches by product code and 2 by
            // a designated code.
            vSql = " CREATE TABLE `slinker_prod` (";
            vSql += " `synctype` TINYINT(4) NOT NULL DEFAULT '1' COMMENT '매핑구분(1:상품코드, 2:지정코드)',";
            vSql += " `pcode` INT(11) NOT NULL COMMENT '상품코드',";
            vSql += " `product_id` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '샵링커상품코드',";
            vSql += " `product_name` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '샵링커상품명',";
            vSql += " `keyword` VARCHAR(100) NOT NULL DEFAULT '' COMMENT '샵링커상품약어',";
            // The comments on sale_status, delivery_charge_type and tax_yn match the remarks of
            // slinker_code categories 0, 1 and 2. No foreign key enforces that link, so any string
            // up to 10 characters is accepted.
            vSql += " `sale_status` VARCHAR(10) NOT NULL DEFAULT '' COMMENT '샵링커판매상태',";
            vSql += " `sale_price` DOUBLE NOT NULL DEFAULT '0' COMMENT '샵링커쇼핑몰판매가',";
            vSql += " `supply_price` DOUBLE NOT NULL DEFAULT '0' COMMENT '샵링커쇼핑몰공급가',";
            vSql += " `delivery_charge_type` VARCHAR(10) NOT NULL DEFAULT '' COMMENT '샵링커배송형태',";
            vSql += " `tax_yn` VARCHAR(10) NOT NULL DEFAULT '' COMMENT '샵링커과면세구분',";
            // data_created has no default, so every insert must supply it. data_updated is
            // refreshed by MySQL on each update of the row.
            vSql += " `data_created` DATETIME NOT NULL COMMENT '자료등록일시',";
            vSql += " `data_creator` INT(11) NOT NULL DEFAULT '0' COMMENT '자료등록자',";
            vSql += " `data_updated` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP COMMENT '자료수정일시',";
            vSql += " `data_updater` INT(11) NOT NULL DEFAULT '0' COMMENT '자료수정자',";
            vSql += " PRIMARY KEY (`synctype`, `pcode`, `product_id`),";
            vSql += " CONSTRAINT `fk_slinker_prod__pcode` FOREIGN KEY (`pcode`) REFERENCES `product_m` (`code`) ON UPDATE CASCADE ON DELETE CASCADE";
            vSql += " )";
            vSql += " COMMENT='샵링커 상품 매핑 테이블'";
            vSql += " CHARSET = utf8";
            vSql += " ENGINE=InnoDB";
            GVar.Db.ExecuteNonQuery(vSql);

            #endregion

            #region slinker_ord_d

            // Links an order line in sale_ord_d, identified by (midx, seq), to an external order
            // number and a mall order number. All four columns form the key, so one line can carry
            // several number pairs. Deleting the order line cascades here.
            vSql = " CREATE TABLE `slinker_ord_d` (";
            vSql += " `midx` INT(11) NOT NULL COMMENT '마스터번호',";
            vSql += " `seq` INT(11) NOT NULL COMMENT '디테일순번',";
            vSql += " `shoplinkerid` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '샵링커주문번호',";
            vSql += " `mallid` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '쇼핑몰주문번호',";
            vSql += " PRIMARY KEY (`midx`, `seq`, `shoplinkerid`, `mallid`),";
            vSql += " CONSTRAINT `fk_slinker_ord_d__midx_seq` FOREIGN KEY (`midx`, `seq`) REFERENCES `sale_ord_d` (`midx`, `seq`) ON UPDATE CASCADE ON DELETE CASCADE";
            vSql += " )";
            vSql += " COMMENT='주문 샵링커 동기화'";
            vSql += " CHARSET = utf8";
            vSql += " ENGINE=InnoDB";
            GVar.Db.ExecuteNonQuery(vSql);

            #endregion

            #region slinker_sale_d

            // Same layout as slinker_ord_d, but it points at sales lines in sale_d instead of
            // order lines.
            vSql = " CREATE TABLE `slinker_sale_d` (";
            vSql += " `midx` INT(11) NOT NULL COMMENT '마스터번호',";
            vSql += " `seq` INT(11) NOT NULL COMMENT '디테일순번',";
            vSql += " `shoplinkerid` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '샵링커주문번호',";
            vSql += " `mallid` VARCHAR(50) NOT NULL DEFAULT '' COMMENT '쇼핑몰주문번호',";
            vSql += " PRIMARY KEY (`midx`, `seq`, `shoplinkerid`, `mallid`),";
            vSql += " CONSTRAINT `fk_slinker_sale_d__midx_seq` FOREIGN KEY (`midx`, `seq`) REFERENCES `sale_d` (`midx`, `seq`) ON UPDATE CASCADE ON DELETE CASCADE";
            vSql += " )";
            vSql += " COMMENT='매출 샵링커 동기화'";
            vSql += " CHARSET = utf8";
            vSql += " ENGINE=InnoDB";
            GVar.Db.ExecuteNonQuery(vSql);

            #endregion

            #region product_m

            // The column is nullable and uniquely indexed. MySQL allows many NULLs in a unique
            // index, so only products that are given a code must have distinct codes. The column
            // and the index are added in one ALTER, so either both apply or neither does.
            vSql = " ALTER TABLE `product_m`";
            vSql += " ADD COLUMN `slinkercode` VARCHAR(50) NULL DEFAULT NULL COMMENT '샵링커 관리코드',";
            vSql += " ADD UNIQUE INDEX `uniq_product_m__slinkercode` (`slinkercode`)";
            GVar.Db.ExecuteNonQuery(vSql);

            #endregion

            #region slinker_prod_nosku

            // Maps a product to a name and option-name pair. Both names default to '', so a
            // product without an option is stored with an empty pname_op. The full triple is the
            // key, so one pcode can hold many name/option combinations.
            vSql = " CREATE TABLE `slinker_prod_nosku` (";
            vSql += " `pcode` INT(11) NOT NULL COMMENT '상품코드',";
            vSql += " `pname` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '상품명',";
            vSql += " `pname_op` VARCHAR(200) NOT NULL DEFAULT '' COMMENT '옵션명',";
            vSql += " PRIMARY KEY(`pcode`, `pname`, `pname_op`),";
            vSql += " CONSTRAINT `fk_slinker_prod_nosku__pcode` FOREIGN KEY(`pcode`) REFERENCES `product_m` (`code`) ON UPDATE CASCADE ON DELETE CASCADE";
            vSql += " )";
            vSql += " COMMENT = '샵링커 상품 매핑 테이블(일반방식 NO_SKU방식)'";
            vSql += " CHARSET = utf8";
            vSql += " ENGINE = INNODB";
            GVar.Db.ExecuteNonQuery(vSql);

            #endregion

            // Returns true whatever happened above. Any failure has to surface through
            // GVar.Db.ExecuteNonQuery, not through this return value.
            return true;
        }

        /// <summary>
        /// Adds secondary indexes on sale_d.savepoint and on receive.savepoint and
        /// receive.usepoint. The two receive indexes go in one ALTER, so that table is altered
        /// once.
        /// </summary>
        private bool DbUpdate_PointIndex()
        {
            string vSql = string.Empty;

            // ADD INDEX with a fixed name fails if an index of that name already exists on the
            // table.
            vSql = "ALTER TABLE `sale_d` ADD INDEX `idx_sale_d__savepoint` (`savepoint`)";
            GVar.Db.ExecuteNonQuery(vSql);

            vSql = "ALTER TABLE `receive` ADD INDEX `idx_receive__savepoint` (`savepoint`), ADD INDEX `idx_receive__usepoint` (`usepoint`)";
            GVar.Db.ExecuteNonQuery(vSql);

            return true;
        }

        /// <summary>
        /// Order matters here. The column must exist before the UPDATE, and the UPDATE must run
        /// before the SELECT. Otherwise every office would still read as type 2 and the head-office
        /// branch in the loop would never be taken.
        /// </summary>
        private bool DbUpdate_OfficesDirector()
        {
            string vSql = string.Empty;
            System.Data.DataTable vDt = null;
            System.Data.DataTable vDtTemp = null;
            int i = 0;
            int j = 0;

            vSql = "";
            vSql = "ALTER TABLE `offices`";
            // Rows that already exist receive the default 2 when the column is added, so every
            // current office starts out as a branch.
            vSql += " ADD COLUMN `officestype` TINYINT(4) NOT NULL DEFAULT '2' COMMENT '0:본사, 1:총판, 2:지점'";
            GVar.Db.ExecuteNonQuery(vSql);

            vSql = "";
            // The (ocode, sub_ocode) key allows each parent/child pair only once. Both foreign
            // keys cascade on update but give no ON DELETE rule, so InnoDB refuses to delete an
            // office that is still referenced here. Per its comment, maintype 0 is a basic link
            // and 1 is a designated link.
            vSql = "CREATE TABLE `office_x_office` (";
            vSql += " `ocode` INT(11) NOT NULL DEFAULT '0' COMMENT '상위지점코드',";
            vSql += " `sub_ocode` INT(11) NOT NULL DEFAULT '0' COMMENT '하위지점코드',";
            vSql += " `maintype` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '연결구분(0 : 기본, 1:지정연결)',";
            vSql += " PRIMARY KEY (`ocode`, `sub_ocode`),";
            vSql += " INDEX `fk_office_x_office__scode` (`sub_ocode`),";
            vSql += " CONSTRAINT `fk_office_x_office__ocode` FOREIGN KEY (`ocode`) REFERENCES `offices` (`code`) ON UPDATE CASCADE,";
            vSql += " CONSTRAINT `fk_office_x_office__scode` FOREIGN KEY (`sub_ocode`) REFERENCES `offices` (`code`) ON UPDATE CASCADE";
            vSql += " ) ENGINE=InnoDB CHARSET=utf8 COMMENT='지점별 하위지점지정'";
            GVar.Db.ExecuteNonQuery(vSql);

            // Only the office with code 1 becomes type 0. If no such office exists, the loop below
            // finds no type 0 row and inserts only self-links.
            vSql = "UPDATE `offices` SET `officestype` = 0 WHERE `code` = 1";
            GVar.Db.ExecuteNonQuery(vSql);

            vSql = "SELECT a.code, a.officestype FROM offices AS a ORDER BY a.code ASC";
            // vDtTemp is a separate copy holding the same rows. The inner loop reads from it to
            // list every office as a possible child of the head office.
            vDt = GVar.Db.GetDataTable(vSql, true, false);
            vDtTemp = vDt.Copy();
            // Worked example: with offices 1, 2 and 3, where office 1 is type 0, row 1 inserts
            // (1,1), (1,2) and (1,3), row 2 inserts (2,2) and row 3 inserts (3,3). That gives 5
            // rows, all with maintype 0.
            for (i = 0; i < vDt.Rows.Count; i++)
            {
                System.Data.DataRow dr = vDt.Rows[i];

                // officestype is a NOT NULL TINYINT, so its text always parses as an integer here.
                if (int.Parse(dr["officestype"].ToString()) == 0) //본사인 경우
                {
                    // The inner loop also reaches the head office itself, so the head office gets
                    // a self-link as every other office does.
                    for (j = 0; j < vDtTemp.Rows.Count; j++)
                    {
                        System.Data.DataRow drTemp = vDtTemp.Rows[j];
                        vSql = "";
                        vSql += "INSERT INTO `office_x_office` (`ocode`, `sub_ocode`, `maintype`)";
                        vSql += "VALUES (";
                        vSql += " " + dr["code"].ToString();
                        vSql += ", " + drTemp["code"].ToString();
                        vSql += ", 0)";
                        // The values are integer codes read back from offices, placed into the
                        // text without quoting.
                        GVar.Db.ExecuteNonQuerySilent(vSql);
                    }
                }
                else //본사가 아닌 경우
                {
                    // An office that is not type 0 is linked only to itself as its own sub-office.
                    vSql = "";
                    vSql += "INSERT INTO `office_x_office` (`ocode`, `sub_ocode`, `maintype`)";
                    vSql += "VALUES (";
                    vSql += " " + dr["code"].ToString();
                    vSql += ", " + dr["code"].ToString();
                    vSql += ", 0)";
                    GVar.Db.ExecuteNonQuerySilent(vSql);
                }
            }

            // Returns true whatever the individual statements did.
            return true;
        }
    }
}
