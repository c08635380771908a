-- TorreVex base schema: the tables at db_version 1, with the rows the program expects.
-- At start AppDbPatch (src/AppDbPatch.cs) runs Patch_v2..Patch_v13 and takes the database to version 13;
-- what those steps add (authority_category/_user_group/_item/_set, billnote, receive_log, storehouses,
-- office_x_*, the new columns) is not here.
-- Load:
--   mysql -u root -e "CREATE DATABASE torrevex CHARACTER SET utf8mb4"
--   mysql -u root torrevex < TorreVex/sql/schema.sql

SET NAMES utf8mb4;

-- ---------------------------------------------------------------------------
-- DB version
-- ---------------------------------------------------------------------------
CREATE TABLE `db_version` (
  `code` VARCHAR(20) NOT NULL,
  `ver`  INT         NOT NULL DEFAULT 1,
  PRIMARY KEY (`code`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- AppDbPatch writes a row per version step and the lock row code 'main_' while it patches.
CREATE TABLE `db_version_history` (
  `code`           VARCHAR(20) NOT NULL,
  `ver`            INT         NOT NULL,
  `ver_name`       VARCHAR(20) NOT NULL DEFAULT '',
  `worker_pc_name` VARCHAR(50) NOT NULL DEFAULT '',
  `data_created`   DATETIME    NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`code`, `ver`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ---------------------------------------------------------------------------
-- Settings (key/value)
-- ---------------------------------------------------------------------------
-- Shared settings of the whole database (GVar.ConfigDB / DbObject.Options): one row per key.
CREATE TABLE `options` (
  `optname`  VARCHAR(100) NOT NULL,
  `optvalue` TEXT         NOT NULL,
  PRIMARY KEY (`optname`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Per-user settings of a window or function (GMod.GetUserConfig(config_id, ...)):
-- one row per employee (ucode = employees.code), config id and key.
CREATE TABLE `user_config` (
  `ucode`     INT          NOT NULL,
  `config_id` VARCHAR(100) NOT NULL,
  `keyname`   VARCHAR(100) NOT NULL,
  `keyvalue`  TEXT         NOT NULL,
  PRIMARY KEY (`ucode`, `config_id`, `keyname`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Per-user grid layouts (GMod.GetUserGridConfig(config_id)): same shape as user_config.
CREATE TABLE `user_grid_config` (
  `ucode`     INT          NOT NULL,
  `config_id` VARCHAR(100) NOT NULL,
  `keyname`   VARCHAR(100) NOT NULL,
  `keyvalue`  TEXT         NOT NULL,
  PRIMARY KEY (`ucode`, `config_id`, `keyname`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ---------------------------------------------------------------------------
-- Offices, employees
-- ---------------------------------------------------------------------------
-- Branches as the rental screens name them.
CREATE TABLE `office` (
  `code`         INT          NOT NULL,
  `comp_name`    VARCHAR(70)  NOT NULL DEFAULT '',
  `comp_sn`      VARCHAR(14)  NOT NULL DEFAULT '',
  `ceo_name`     VARCHAR(30)  NOT NULL DEFAULT '',
  `addr_m`       VARCHAR(150) NOT NULL DEFAULT '',
  `addr_d`       VARCHAR(100) NOT NULL DEFAULT '',
  `biz_status`   VARCHAR(50)  NOT NULL DEFAULT '',
  `biz_item`     VARCHAR(50)  NOT NULL DEFAULT '',
  `telno1`       VARCHAR(20)  NOT NULL DEFAULT '',
  `hpno`         VARCHAR(20)  NOT NULL DEFAULT '',
  `faxno`        VARCHAR(20)  NOT NULL DEFAULT '',
  `email`        VARCHAR(100) NOT NULL DEFAULT '',
  `data_created` DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`code`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Branches as the POS receipt code and PrefPanel_18_DB name them (the table name of the other edition).
CREATE TABLE `offices` (
  `code`      INT          NOT NULL,
  `comp_name` VARCHAR(70)  NOT NULL DEFAULT '',
  `comp_sn`   VARCHAR(14)  NOT NULL DEFAULT '',
  `ceo_name`  VARCHAR(30)  NOT NULL DEFAULT '',
  `zipcode`   VARCHAR(7)   NOT NULL DEFAULT '',
  `addr_m`    VARCHAR(150) NOT NULL DEFAULT '',
  `addr_d`    VARCHAR(100) NOT NULL DEFAULT '',
  `telno1`    VARCHAR(20)  NOT NULL DEFAULT '',
  PRIMARY KEY (`code`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ocode: the office the user logs in to. login_passwd: lowercase hex SHA-256 of the password.
-- auth_group_code: authority_user_group.code (that table comes with v2; 1 = 총관리자, 2 = 지점 관리자).
CREATE TABLE `employees` (
  `code`            INT          NOT NULL,
  `ocode`           INT          NOT NULL DEFAULT 1,
  `name`            VARCHAR(30)  NOT NULL DEFAULT '',
  `login_id`        VARCHAR(30)  NOT NULL DEFAULT '',
  `login_passwd`    VARCHAR(64)  NOT NULL DEFAULT '',
  `auth_group_code` INT          NOT NULL DEFAULT 0,
  `hpno`            VARCHAR(20)  NOT NULL DEFAULT '',
  `hidden`          TINYINT(1)   NOT NULL DEFAULT 0,
  PRIMARY KEY (`code`),
  KEY `idx_employees__login_id` (`login_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Translated screen names for AuthoritySetManageUC when the language is not ko-KR
-- (authority_item itself comes with v2).
CREATE TABLE `authority_item_translation` (
  `code`      VARCHAR(50)  NOT NULL,
  `lang_code` VARCHAR(10)  NOT NULL,
  `name`      VARCHAR(100) NOT NULL DEFAULT '',
  PRIMARY KEY (`code`, `lang_code`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ---------------------------------------------------------------------------
-- Customers
-- ---------------------------------------------------------------------------
CREATE TABLE `customers_grade` (
  `code`         INT          NOT NULL,
  `name`         VARCHAR(50)  NOT NULL DEFAULT '',
  `ocode`        INT          NOT NULL DEFAULT 1,
  `dcrate`       DOUBLE       NOT NULL DEFAULT 0,
  `rentlimit`    INT          NOT NULL DEFAULT 0,
  `remarks`      VARCHAR(100) NOT NULL DEFAULT '',
  `data_created` DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
  `data_creator` INT          NOT NULL DEFAULT 0,
  `data_updated` TIMESTAMP    NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP,
  `data_updater` INT          NOT NULL DEFAULT 0,
  PRIMARY KEY (`code`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `customer_category` (
  `code` INT         NOT NULL,
  `name` VARCHAR(50) NOT NULL DEFAULT '',
  PRIMARY KEY (`code`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `customer_category2` (
  `code` INT         NOT NULL,
  `name` VARCHAR(50) NOT NULL DEFAULT '',
  PRIMARY KEY (`code`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `customer_category3` (
  `code` INT         NOT NULL,
  `name` VARCHAR(50) NOT NULL DEFAULT '',
  PRIMARY KEY (`code`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- The rental screens use name/alias/ssn/telno*; the POS receipt code uses comp_name/comp_alias/biztype/...
CREATE TABLE `customers` (
  `code`               INT          NOT NULL,
  `code1`              VARCHAR(20)  NOT NULL DEFAULT '',
  `code2`              VARCHAR(20)  NOT NULL DEFAULT '',
  `ocode`              INT          NOT NULL DEFAULT 1,
  `name`               VARCHAR(50)  NOT NULL DEFAULT '',
  `alias`              VARCHAR(50)  NOT NULL DEFAULT '',
  `ssn`                VARCHAR(14)  NOT NULL DEFAULT '',
  `comp_name`          VARCHAR(70)  NOT NULL DEFAULT '',
  `comp_alias`         VARCHAR(70)  NOT NULL DEFAULT '',
  `comp_sn`            VARCHAR(14)  NOT NULL DEFAULT '',
  `ceo_name`           VARCHAR(30)  NOT NULL DEFAULT '',
  `biztype`            TINYINT      NOT NULL DEFAULT 0,
  `biz_status`         VARCHAR(50)  NOT NULL DEFAULT '',
  `biz_item`           VARCHAR(50)  NOT NULL DEFAULT '',
  `begin_recvbl`       DOUBLE       NOT NULL DEFAULT 0,
  `cur_recvbl`         DOUBLE       NOT NULL DEFAULT 0,
  `print_recvbl`       TINYINT      NOT NULL DEFAULT 0,
  `begin_latefee`      DOUBLE       NOT NULL DEFAULT 0,
  `cur_latefee`        DOUBLE       NOT NULL DEFAULT 0,
  `pt_index`           TINYINT      NOT NULL DEFAULT 0,
  `cur_pt`             DOUBLE       NOT NULL DEFAULT 0,
  `telno`              VARCHAR(20)  NOT NULL DEFAULT '',
  `telno2`             VARCHAR(20)  NOT NULL DEFAULT '',
  `telno3`             VARCHAR(20)  NOT NULL DEFAULT '',
  `telno4`             VARCHAR(20)  NOT NULL DEFAULT '',
  `hpno`               VARCHAR(20)  NOT NULL DEFAULT '',
  `faxno`              VARCHAR(20)  NOT NULL DEFAULT '',
  `email`              VARCHAR(100) NOT NULL DEFAULT '',
  `zipcode`            VARCHAR(7)   NOT NULL DEFAULT '',
  `addr_m`             VARCHAR(150) NOT NULL DEFAULT '',
  `addr_d`             VARCHAR(100) NOT NULL DEFAULT '',
  `birthday`           DATE         NULL     DEFAULT NULL,
  `anniversary`        DATE         NULL     DEFAULT NULL,
  `rentnum`            INT          NOT NULL DEFAULT 0,
  `lastrentdate`       DATE         NOT NULL DEFAULT '1900-01-01',
  `remarks`            VARCHAR(100) NOT NULL DEFAULT '',
  `memo`               VARCHAR(200) NOT NULL DEFAULT '',
  `barcode`            VARCHAR(30)  NOT NULL DEFAULT '',
  `joindate`           DATE         NOT NULL DEFAULT '1900-01-01',
  `rejoindate`         DATE         NULL     DEFAULT NULL,
  `cust_grade`         INT          NOT NULL DEFAULT 1,
  `cust_cate_code`     INT          NOT NULL DEFAULT 0,
  `cust_cate2_code`    INT          NOT NULL DEFAULT 0,
  `cust_cate3_code`    INT          NOT NULL DEFAULT 0,
  `bankbook_code_sale` INT          NOT NULL DEFAULT 0,
  `hidden`             TINYINT(1)   NOT NULL DEFAULT 0,
  `rent_limit`         INT          NOT NULL DEFAULT 0,
  `data_created`       DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
  `data_creator`       INT          NOT NULL DEFAULT 0,
  `data_updated`       TIMESTAMP    NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP,
  `data_updater`       INT          NOT NULL DEFAULT 0,
  PRIMARY KEY (`code`),
  KEY `idx_customers__code1` (`code1`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Changes the program makes to a customer's fields (CustomersTable.WriteUpdatedLogRow), e.g. the automatic
-- rent stop on a late return: item name, value before and after, reason.
CREATE TABLE `customers_log` (
  `nidx`         INT          NOT NULL AUTO_INCREMENT,
  `ccode`        INT          NOT NULL,
  `item`         VARCHAR(50)  NOT NULL DEFAULT '',
  `before_value` VARCHAR(100) NOT NULL DEFAULT '',
  `after_value`  VARCHAR(100) NOT NULL DEFAULT '',
  `remarks`      VARCHAR(100) NOT NULL DEFAULT '',
  `data_created` DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
  `data_creator` INT          NOT NULL DEFAULT 0,
  PRIMARY KEY (`nidx`),
  KEY `idx_customers_log__ccode` (`ccode`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ---------------------------------------------------------------------------
-- Products
-- ---------------------------------------------------------------------------
-- Large categories. parent_code/code2/cate2_name are what the POS closing statement and receipt read.
CREATE TABLE `product_category` (
  `code`         INT          NOT NULL,
  `code2`        VARCHAR(20)  NOT NULL DEFAULT '',
  `name`         VARCHAR(50)  NOT NULL DEFAULT '',
  `cate2_name`   VARCHAR(50)  NOT NULL DEFAULT '',
  `parent_code`  INT          NOT NULL DEFAULT 0,
  `ocode`        INT          NOT NULL DEFAULT 1,
  `data_created` DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
  `data_creator` INT          NOT NULL DEFAULT 0,
  `data_updater` INT          NOT NULL DEFAULT 0,
  PRIMARY KEY (`code`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Small categories under product_category (catecode).
CREATE TABLE `product_category2` (
  `code`         INT          NOT NULL,
  `name`         VARCHAR(50)  NOT NULL DEFAULT '',
  `catecode`     INT          NOT NULL DEFAULT 1,
  `ocode`        INT          NOT NULL DEFAULT 1,
  `data_created` DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
  `data_creator` INT          NOT NULL DEFAULT 0,
  `data_updater` INT          NOT NULL DEFAULT 0,
  PRIMARY KEY (`code`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `product_maker` (
  `code` INT         NOT NULL,
  `name` VARCHAR(50) NOT NULL DEFAULT '',
  PRIMARY KEY (`code`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Coded names per category (cate_code 4: tax type, code = product_m.tax_yn = TaxType).
CREATE TABLE `code_dictionary` (
  `cate_code` INT         NOT NULL,
  `code`      INT         NOT NULL,
  `name`      VARCHAR(50) NOT NULL DEFAULT '',
  PRIMARY KEY (`cate_code`, `code`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Rental fee per category: fee for rentdays days, latefee per late day.
CREATE TABLE `fees` (
  `code`         INT          NOT NULL,
  `name`         VARCHAR(50)  NOT NULL DEFAULT '',
  `fee`          DOUBLE       NOT NULL DEFAULT 0,
  `rentdays`     INT          NOT NULL DEFAULT 1,
  `latefee`      DOUBLE       NOT NULL DEFAULT 0,
  `ocode`        INT          NOT NULL DEFAULT 1,
  `catecode`     INT          NOT NULL DEFAULT 1,
  `data_created` DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
  `data_creator` INT          NOT NULL DEFAULT 0,
  `data_updater` INT          NOT NULL DEFAULT 0,
  PRIMARY KEY (`code`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Titles. v4 adds the ISBN/publisher columns, v13 the image columns.
CREATE TABLE `product_m` (
  `code`          INT          NOT NULL,
  `code1`         VARCHAR(20)  NOT NULL DEFAULT '',
  `code2`         VARCHAR(20)  NOT NULL DEFAULT '',
  `name`          VARCHAR(100) NOT NULL DEFAULT '',
  `norm`          VARCHAR(50)  NOT NULL DEFAULT '',
  `unit`          VARCHAR(10)  NOT NULL DEFAULT '',
  `bcode`         VARCHAR(30)  NOT NULL DEFAULT '',
  `pce_bcode1`    VARCHAR(30)  NOT NULL DEFAULT '',
  `catecode`      INT          NOT NULL DEFAULT 1,
  `tax_yn`        TINYINT      NOT NULL DEFAULT 1,
  `maker_code`    INT          NOT NULL DEFAULT 0,
  `publishdate`   DATE         NULL     DEFAULT NULL,
  `remarks`       VARCHAR(100) NOT NULL DEFAULT '',
  `hidden`        TINYINT(1)   NOT NULL DEFAULT 0,
  `user_define1`  VARCHAR(50)  NOT NULL DEFAULT '',
  `user_define2`  VARCHAR(50)  NOT NULL DEFAULT '',
  `user_define3`  VARCHAR(50)  NOT NULL DEFAULT '',
  `user_define4`  VARCHAR(50)  NOT NULL DEFAULT '',
  `user_define5`  VARCHAR(50)  NOT NULL DEFAULT '',
  `user_define6`  VARCHAR(50)  NOT NULL DEFAULT '',
  `user_define7`  VARCHAR(50)  NOT NULL DEFAULT '',
  `user_define8`  VARCHAR(50)  NOT NULL DEFAULT '',
  `user_define9`  VARCHAR(50)  NOT NULL DEFAULT '',
  `user_define10` VARCHAR(50)  NOT NULL DEFAULT '',
  `data_created`  DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`code`),
  KEY `idx_product_m__bcode` (`bcode`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- A title's detail per office and series volume.
CREATE TABLE `product_d` (
  `pdcode`          INT          NOT NULL AUTO_INCREMENT,
  `pcode`           INT          NOT NULL,
  `pdcode1`         VARCHAR(20)  NOT NULL DEFAULT '',
  `ocode`           INT          NOT NULL DEFAULT 1,
  `catecode`        INT          NOT NULL DEFAULT 1,
  `catecode2`       INT          NOT NULL DEFAULT 1,
  `feecode`         INT          NOT NULL DEFAULT 1,
  `seriesno`        VARCHAR(20)  NOT NULL DEFAULT '',
  `seriesname`      VARCHAR(50)  NOT NULL DEFAULT '',
  `years_limit`     INT          NOT NULL DEFAULT 0,
  `loadplace`       VARCHAR(50)  NOT NULL DEFAULT '',
  `cust_buy_code_d` INT          NOT NULL DEFAULT 0,
  `hidden`          TINYINT(1)   NOT NULL DEFAULT 0,
  `remarks`         VARCHAR(100) NOT NULL DEFAULT '',
  `user_define1`    VARCHAR(50)  NOT NULL DEFAULT '',
  `user_define2`    VARCHAR(50)  NOT NULL DEFAULT '',
  `user_define3`    VARCHAR(50)  NOT NULL DEFAULT '',
  `user_define4`    VARCHAR(50)  NOT NULL DEFAULT '',
  `user_define5`    VARCHAR(50)  NOT NULL DEFAULT '',
  PRIMARY KEY (`pdcode`),
  KEY `idx_product_d__pcode` (`pcode`, `ocode`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Each copy (barcode) of a title detail. rent_status 0 in store, 1 rented, 2 sold. v8 adds scode.
CREATE TABLE `product_status` (
  `pscode`       INT          NOT NULL AUTO_INCREMENT,
  `pcode`        INT          NOT NULL,
  `pdcode`       INT          NOT NULL,
  `ocode`        INT          NOT NULL DEFAULT 1,
  `bcode`        VARCHAR(30)  NOT NULL DEFAULT '',
  `rent_status`  TINYINT      NOT NULL DEFAULT 0,
  `rentnum`      INT          NOT NULL DEFAULT 0,
  `lastrentdate` DATE         NOT NULL DEFAULT '1900-01-01',
  `hidden`       TINYINT(1)   NOT NULL DEFAULT 0,
  `remarks`      VARCHAR(100) NOT NULL DEFAULT '',
  `data_created` DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
  `data_creator` INT          NOT NULL DEFAULT 0,
  `data_updated` TIMESTAMP    NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP,
  `data_updater` INT          NOT NULL DEFAULT 0,
  PRIMARY KEY (`pscode`),
  KEY `idx_product_status__pcode` (`pcode`, `pdcode`),
  KEY `idx_product_status__bcode` (`bcode`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `stock_current` (
  `pcode` INT    NOT NULL,
  `ocode` INT    NOT NULL DEFAULT 1,
  `scode` INT    NOT NULL DEFAULT 1,
  `qty`   DOUBLE NOT NULL DEFAULT 0,
  PRIMARY KEY (`pcode`, `ocode`, `scode`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ---------------------------------------------------------------------------
-- Rental slips
-- ---------------------------------------------------------------------------
-- rentyn 0 = rented, 1 = returned. returndate is the due date, set to the actual date on return.
CREATE TABLE `rent` (
  `code`         INT          NOT NULL AUTO_INCREMENT,
  `code1`        VARCHAR(20)  NOT NULL DEFAULT '',
  `ocode`        INT          NOT NULL DEFAULT 1,
  `ccode`        INT          NOT NULL,
  `pcode`        INT          NOT NULL,
  `pdcode`       INT          NOT NULL,
  `pscode`       INT          NOT NULL,
  `rentdate`     DATE         NOT NULL,
  `renttime`     TIME         NOT NULL DEFAULT '00:00:00',
  `returndays`   INT          NOT NULL DEFAULT 0,
  `returndate`   DATE         NOT NULL,
  `returntime`   TIME         NOT NULL DEFAULT '00:00:00',
  `rentyn`       TINYINT(1)   NOT NULL DEFAULT 0,
  `amount`       DOUBLE       NOT NULL DEFAULT 0,
  `latefee`      DOUBLE       NOT NULL DEFAULT 0,
  `extenddays`   INT          NOT NULL DEFAULT 0,
  `extendfee`    DOUBLE       NOT NULL DEFAULT 0,
  `remarks`      VARCHAR(100) NOT NULL DEFAULT '',
  `data_created` DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
  `data_creator` INT          NOT NULL DEFAULT 0,
  `data_updated` TIMESTAMP    NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP,
  `data_updater` INT          NOT NULL DEFAULT 0,
  PRIMARY KEY (`code`),
  KEY `idx_rent__ccode` (`ccode`, `rentyn`),
  KEY `idx_rent__pscode` (`pscode`),
  KEY `idx_rent__rentdate` (`rentdate`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- The remaining rental slips: DataClearWindow only empties these.
CREATE TABLE `extends` (
  `code` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`code`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `sale` (
  `code` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`code`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `cashbook` (
  `code` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`code`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- v2 adds schedules_nidx.
CREATE TABLE `reservation` (
  `code`         INT          NOT NULL AUTO_INCREMENT,
  `resvdate`     DATE         NULL     DEFAULT NULL,
  `ocode`        INT          NOT NULL DEFAULT 1,
  `ccode`        INT          NOT NULL,
  `pcode`        INT          NOT NULL,
  `pdcode`       INT          NOT NULL,
  `rentyn`       TINYINT(1)   NOT NULL DEFAULT 0,
  `remarks`      VARCHAR(100) NOT NULL DEFAULT '',
  `data_creator` INT          NOT NULL DEFAULT 0,
  `data_updater` INT          NOT NULL DEFAULT 0,
  PRIMARY KEY (`code`),
  KEY `idx_reservation__pcode` (`pcode`, `pdcode`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Calendar entries. start_time is 'HH:mm' or '' (no time); cycle 0 none, 1 week, 2 month, 3 year, 4 period.
CREATE TABLE `schedules` (
  `nidx`         INT          NOT NULL AUTO_INCREMENT,
  `ocode`        INT          NOT NULL DEFAULT 1,
  `start_date`   DATE         NOT NULL,
  `start_time`   VARCHAR(8)   NOT NULL DEFAULT '',
  `subject`      VARCHAR(200) NOT NULL DEFAULT '',
  `note`         VARCHAR(500) NOT NULL DEFAULT '',
  `cycle`        TINYINT      NOT NULL DEFAULT 0,
  `charge_code`  INT          NOT NULL DEFAULT 0,
  `type`         VARCHAR(30)  NOT NULL DEFAULT '',
  `period`       INT          NOT NULL DEFAULT 0,
  `hidden`       TINYINT(1)   NOT NULL DEFAULT 0,
  `data_created` DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
  `data_creator` INT          NOT NULL DEFAULT 0,
  `data_updated` TIMESTAMP    NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP,
  `data_updater` INT          NOT NULL DEFAULT 0,
  PRIMARY KEY (`nidx`),
  KEY `idx_schedules__start_date` (`start_date`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ---------------------------------------------------------------------------
-- Payments
-- ---------------------------------------------------------------------------
-- Bank codes; billnote (v3) refers to bank.code with a utf8 CHAR(3) key, so this table is utf8 too.
CREATE TABLE `bank` (
  `code` CHAR(3) NOT NULL,
  PRIMARY KEY (`code`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8 COLLATE=utf8_general_ci;

CREATE TABLE `credit_card` (
  `nidx`       INT         NOT NULL AUTO_INCREMENT,
  `name`       VARCHAR(50) NOT NULL DEFAULT '',
  `cardnumber` VARCHAR(30) NOT NULL DEFAULT '',
  `setday`     INT         NOT NULL DEFAULT 0,
  PRIMARY KEY (`nidx`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `bankbook` (
  `nidx`          INT         NOT NULL AUTO_INCREMENT,
  `name`          VARCHAR(50) NOT NULL DEFAULT '',
  `bankcode`      CHAR(3)     NOT NULL DEFAULT '',
  `acntnumber`    VARCHAR(30) NOT NULL DEFAULT '',
  `accountholder` VARCHAR(30) NOT NULL DEFAULT '',
  PRIMARY KEY (`nidx`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Payments. type 0 = receivable (rent amount), 1 = late fee. dealidx = sale_m.midx of a POS sale.
-- v2 redefines usedate; v3 adds dealtype and the other POS columns.
-- The rental screens name the key code and the date recvdate; the POS code (and DataRepairWindow) name
-- them nidx and dealdate: nidx and dealdate are the same values under those names (read-only).
CREATE TABLE `receive` (
  `code`         INT          NOT NULL AUTO_INCREMENT,
  `nidx`         INT          AS (`code`) VIRTUAL,
  `recvdate`     DATE         NOT NULL,
  `dealdate`     DATE         AS (`recvdate`) VIRTUAL,
  `recvtime`     TIME         NOT NULL DEFAULT '00:00:00',
  `ocode`        INT          NOT NULL DEFAULT 1,
  `ccode`        INT          NOT NULL,
  `type`         TINYINT      NOT NULL DEFAULT 0,
  `amount`       DOUBLE       NOT NULL DEFAULT 0,
  `dc`           DOUBLE       NOT NULL DEFAULT 0,
  `total`        DOUBLE       NOT NULL DEFAULT 0,
  `savepoint`    DOUBLE       NOT NULL DEFAULT 0,
  `usepoint`     DOUBLE       NOT NULL DEFAULT 0,
  `savenum`      INT          NOT NULL DEFAULT 0,
  `usedate`      DATE         NOT NULL DEFAULT '1900-01-01',
  `usenum`       INT          NOT NULL DEFAULT 0,
  `message`      VARCHAR(100) NOT NULL DEFAULT '',
  `remarks`      VARCHAR(100) NOT NULL DEFAULT '',
  `input_type`   TINYINT      NOT NULL DEFAULT 0,
  `dealidx`      INT          NOT NULL DEFAULT 0,
  `dealidx2`     INT          NOT NULL DEFAULT 0,
  `data_created` DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
  `data_creator` INT          NOT NULL DEFAULT 0,
  `data_updated` TIMESTAMP    NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP,
  `data_updater` INT          NOT NULL DEFAULT 0,
  PRIMARY KEY (`code`),
  KEY `idx_receive__ccode` (`ccode`, `type`),
  KEY `idx_receive__recvdate` (`recvdate`),
  KEY `idx_receive__dealidx` (`dealidx`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ---------------------------------------------------------------------------
-- POS
-- ---------------------------------------------------------------------------
-- Sale slips. input_type: how the slip was entered (POS values in Enums/InputType).
CREATE TABLE `sale_m` (
  `midx`            INT          NOT NULL AUTO_INCREMENT,
  `dealdate`        DATE         NOT NULL,
  `dealseq`         INT          NOT NULL DEFAULT 0,
  `dealnum`         VARCHAR(20)  NOT NULL DEFAULT '',
  `ocode`           INT          NOT NULL DEFAULT 1,
  `ccode`           INT          NOT NULL,
  `input_type`      TINYINT      NOT NULL DEFAULT 0,
  `pos_close_key`   INT          NOT NULL DEFAULT 0,
  `receipt_yn`      TINYINT(1)   NOT NULL DEFAULT 0,
  `receipt_date`    DATETIME     NULL     DEFAULT NULL,
  `email_send_date` DATETIME     NULL     DEFAULT NULL,
  `sign_nidx`       INT          NOT NULL DEFAULT 0,
  `remarks`         VARCHAR(100) NOT NULL DEFAULT '',
  `data_created`    DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`midx`),
  KEY `idx_sale_m__dealdate` (`dealdate`),
  KEY `idx_sale_m__pos_close_key` (`pos_close_key`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Sale lines. tax_type = TaxType (0 tax-free).
CREATE TABLE `sale_d` (
  `midx`         INT          NOT NULL,
  `seq`          INT          NOT NULL,
  `pcode`        INT          NOT NULL,
  `scode`        INT          NOT NULL DEFAULT 1,
  `charge_code`  INT          NOT NULL DEFAULT 0,
  `pname`        VARCHAR(100) NOT NULL DEFAULT '',
  `pnorm`        VARCHAR(50)  NOT NULL DEFAULT '',
  `qty`          DOUBLE       NOT NULL DEFAULT 0,
  `box_qty`      DOUBLE       NOT NULL DEFAULT 0,
  `pce_qty`      DOUBLE       NOT NULL DEFAULT 0,
  `bowl_qty`     DOUBLE       NOT NULL DEFAULT 0,
  `price`        DOUBLE       NOT NULL DEFAULT 0,
  `sup_amt`      DOUBLE       NOT NULL DEFAULT 0,
  `vat`          DOUBLE       NOT NULL DEFAULT 0,
  `dc`           DOUBLE       NOT NULL DEFAULT 0,
  `tot_amt`      DOUBLE       NOT NULL DEFAULT 0,
  `savepoint`    DOUBLE       NOT NULL DEFAULT 0,
  `tax_type`     TINYINT      NOT NULL DEFAULT 1,
  `remarks`      VARCHAR(100) NOT NULL DEFAULT '',
  `data_created` DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
  `data_creator` INT          NOT NULL DEFAULT 0,
  `data_updated` TIMESTAMP    NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP,
  `data_updater` INT          NOT NULL DEFAULT 0,
  PRIMARY KEY (`midx`, `seq`),
  KEY `idx_sale_d__pcode` (`pcode`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Held (parked) POS sales, one row per line.
CREATE TABLE `salehold` (
  `holdno`       VARCHAR(20)  NOT NULL,
  `seq`          INT          NOT NULL,
  `holddatetime` DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
  `ocode`        INT          NOT NULL DEFAULT 1,
  `ccode`        INT          NOT NULL,
  `pcode`        INT          NOT NULL,
  `pname`        VARCHAR(100) NOT NULL DEFAULT '',
  `qty`          DOUBLE       NOT NULL DEFAULT 0,
  `price`        DOUBLE       NOT NULL DEFAULT 0,
  `sup_amt`      DOUBLE       NOT NULL DEFAULT 0,
  `vat`          DOUBLE       NOT NULL DEFAULT 0,
  `dc`           DOUBLE       NOT NULL DEFAULT 0,
  `tot_amt`      DOUBLE       NOT NULL DEFAULT 0,
  PRIMARY KEY (`holdno`, `seq`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- POS cashier shifts (closing key = code): shift time and the counted notes/coins.
CREATE TABLE `workshift` (
  `code`      INT      NOT NULL AUTO_INCREMENT,
  `ocode`     INT      NOT NULL DEFAULT 1,
  `regucode`  INT      NOT NULL,
  `shifttime` DATETIME NOT NULL,
  `qty50000`  DOUBLE   NOT NULL DEFAULT 0,
  `qty10000`  DOUBLE   NOT NULL DEFAULT 0,
  `qty5000`   DOUBLE   NOT NULL DEFAULT 0,
  `qty1000`   DOUBLE   NOT NULL DEFAULT 0,
  `qty500`    DOUBLE   NOT NULL DEFAULT 0,
  `qty100`    DOUBLE   NOT NULL DEFAULT 0,
  `qty50`     DOUBLE   NOT NULL DEFAULT 0,
  `qty10`     DOUBLE   NOT NULL DEFAULT 0,
  PRIMARY KEY (`code`),
  KEY `idx_workshift__regucode` (`regucode`, `ocode`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Cash amounts per POS closing key (itype 0 = opening cash).
CREATE TABLE `posmoney` (
  `pos_close_key` INT     NOT NULL,
  `itype`         TINYINT NOT NULL DEFAULT 0,
  `amount`        DOUBLE  NOT NULL DEFAULT 0,
  PRIMARY KEY (`pos_close_key`, `itype`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Card / cash-receipt approvals sent to the VAN (vanindata) and its answers (vanoutdata).
CREATE TABLE `vanindata` (
  `code`     INT         NOT NULL AUTO_INCREMENT,
  `dealidx`  INT         NOT NULL DEFAULT 0,
  `agreeno`  VARCHAR(30) NOT NULL DEFAULT '',
  `sno`      VARCHAR(30) NOT NULL DEFAULT '',
  `price`    DOUBLE      NOT NULL DEFAULT 0,
  `vat`      DOUBLE      NOT NULL DEFAULT 0,
  `allot`    VARCHAR(2)  NOT NULL DEFAULT '00',
  `cashtype` TINYINT     NOT NULL DEFAULT 0,
  PRIMARY KEY (`code`),
  KEY `idx_vanindata__agreeno` (`agreeno`),
  KEY `idx_vanindata__dealidx` (`dealidx`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `vanoutdata` (
  `dealidx` INT         NOT NULL DEFAULT 0,
  `agreeno` VARCHAR(30) NOT NULL DEFAULT '',
  `memno`   VARCHAR(30) NOT NULL DEFAULT '',
  `memcom`  VARCHAR(50) NOT NULL DEFAULT '',
  KEY `idx_vanoutdata__agreeno` (`agreeno`, `dealidx`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Receipt layouts: the rows of layout nidx in seq order, each printing one item (rcode).
CREATE TABLE `receipt_d` (
  `nidx`         INT          NOT NULL,
  `seq`          INT          NOT NULL,
  `rcode`        INT          NOT NULL DEFAULT 0,
  `rep_name`     VARCHAR(50)  NOT NULL DEFAULT '',
  `rep_alias`    VARCHAR(50)  NOT NULL DEFAULT '',
  `rep_col`      VARCHAR(50)  NOT NULL DEFAULT '',
  `rep_type`     INT          NOT NULL DEFAULT 0,
  `data_type`    INT          NOT NULL DEFAULT 0,
  `prod_length`  INT          NOT NULL DEFAULT 0,
  `qty_length`   INT          NOT NULL DEFAULT 0,
  `price_lenght` INT          NOT NULL DEFAULT 0,
  `total_lenght` INT          NOT NULL DEFAULT 0,
  `total_length` INT          NOT NULL DEFAULT 42,
  `bigfontyn`    INT          NOT NULL DEFAULT 0,
  `doublelineyn` INT          NOT NULL DEFAULT 0,
  `memo`         VARCHAR(200) NOT NULL DEFAULT '',
  PRIMARY KEY (`nidx`, `seq`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Lines of the other slips whose pnorm PrefPanel_18_DB re-syncs from product_m.norm.
CREATE TABLE `buy_d` (
  `pcode` INT         NOT NULL,
  `pnorm` VARCHAR(50) NOT NULL DEFAULT '',
  KEY `idx_buy_d__pcode` (`pcode`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `estimate_d` (
  `pcode` INT         NOT NULL,
  `pnorm` VARCHAR(50) NOT NULL DEFAULT '',
  KEY `idx_estimate_d__pcode` (`pcode`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `sale_ord_d` (
  `pcode` INT         NOT NULL,
  `pnorm` VARCHAR(50) NOT NULL DEFAULT '',
  KEY `idx_sale_ord_d__pcode` (`pcode`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `buy_ord_d` (
  `pcode` INT         NOT NULL,
  `pnorm` VARCHAR(50) NOT NULL DEFAULT '',
  KEY `idx_buy_ord_d__pcode` (`pcode`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Work tables of the real-time check; PrefPanel_18_DB only empties them.
CREATE TABLE `calclist_temp` (
  `pcode` INT NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `calcmonthlist_temp` (
  `pcode` INT NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ---------------------------------------------------------------------------
-- Rows the program expects
-- ---------------------------------------------------------------------------
INSERT INTO `db_version` (`code`, `ver`) VALUES ('main', 1);
INSERT INTO `db_version_history` (`code`, `ver`, `ver_name`, `worker_pc_name`, `data_created`) VALUES ('main', 1, '00.00.00', '', NOW());

INSERT INTO `office` (`code`, `comp_name`, `data_created`) VALUES (1, '우리회사 본사', NOW());
INSERT INTO `offices` (`code`, `comp_name`) VALUES (1, '우리회사 본사');

-- Code 0 stands for "no employee" (sale_d.charge_code default); 1 is the administrator (password: empty).
INSERT INTO `employees` (`code`, `ocode`, `name`, `login_id`, `login_passwd`, `auth_group_code`, `hidden`) VALUES
  (0, 1, '(미지정)', '', '', 0, 1),
  (1, 1, '관리자', 'ADMIN', 'e3b0c44298fc1c149afbf4c8996fb92427ae41e4649b934ca495991b7852b855', 1, 0);

INSERT INTO `customers_grade` (`code`, `name`, `ocode`, `dcrate`, `rentlimit`, `remarks`, `data_creator`, `data_created`, `data_updater`) VALUES (0, '(미지정)', 1, 0, 0, '', 1, '1900-01-01 00:00:00', 1);
INSERT INTO `customers_grade` (`code`, `name`, `ocode`, `dcrate`, `rentlimit`, `remarks`, `data_creator`, `data_created`, `data_updater`) VALUES (1, '일반', 1, 0, 0, '', 1, '1900-01-01 00:00:00', 1);
INSERT INTO `customer_category` (`code`, `name`) VALUES (0, '(미지정)');
INSERT INTO `customer_category2` (`code`, `name`) VALUES (0, '(미지정)');
INSERT INTO `customer_category3` (`code`, `name`) VALUES (0, '(미지정)');
INSERT INTO `customers` (`code`, `code1`, `ocode`, `name`, `alias`, `ssn`, `begin_recvbl`, `cur_recvbl`, `begin_latefee`, `cur_latefee`, `telno`, `telno2`, `telno3`, `telno4`, `zipcode`, `addr_m`, `addr_d`, `birthday`, `anniversary`, `rentnum`, `lastrentdate`, `remarks`, `barcode`, `joindate`, `rejoindate`, `email`, `cust_grade`, `hidden`, `rent_limit`, `data_creator`, `data_created`, `data_updater`) VALUES (1, '000001', 1, '손님', '손님', '900101-1111111', 0, 0, 0, 0, '', '', '', '', '', '', '', NULL, NULL, 0, '1900-01-01', '', '', '1900-01-01', NULL, '', 1, 0, 0, 1, '1900-01-01 00:00:00', 1);

INSERT INTO `product_category` (`code`, `name`, `ocode`, `data_creator`, `data_created`, `data_updater`) VALUES (1, '(미지정)', 1, 1, '1900-01-01 00:00:00', 1);
INSERT INTO `product_category2` (`code`, `name`, `catecode`, `ocode`, `data_creator`, `data_created`, `data_updater`) VALUES (0, '(미지정)', 1, 1, 1, '1900-01-01 00:00:00', 1);
INSERT INTO `product_category2` (`code`, `name`, `catecode`, `ocode`, `data_creator`, `data_created`, `data_updater`) VALUES (1, '(미지정)', 1, 1, 1, '1900-01-01 00:00:00', 1);
INSERT INTO `product_maker` (`code`, `name`) VALUES (0, '(미지정)');
INSERT INTO `code_dictionary` (`cate_code`, `code`, `name`) VALUES (4, 0, '면세'), (4, 1, '과세'), (4, 2, '영세율');
INSERT INTO `fees` (`code`, `name`, `fee`, `rentdays`, `latefee`, `ocode`, `catecode`, `data_creator`, `data_created`, `data_updater`) VALUES (1, '(미지정)', 0, 1, 0, 1, 1, 0, '1900-01-01 00:00:00', 0);

-- Product code 1 is the placeholder the product search falls back to.
INSERT INTO `product_m` (`code`, `code1`, `name`, `hidden`, `data_created`) VALUES (1, '000000', '임의상품', 1, NOW());
INSERT INTO `product_d` (`pcode`) VALUES (1);
INSERT INTO `product_status` (`pcode`, `pdcode`) VALUES (1, 1);

-- ---------------------------------------------------------------------------
-- POS work log and the default receipt layout
-- ---------------------------------------------------------------------------
-- POS work log (option POS모니터링수집, ModPosProc): one POS operation such as cancelling a payment approval.
-- proc_type 2 = approval cancel; key_type 0: mkey = sale_m.midx, 1: mkey = customers.code; sub_key = receive.nidx.
-- A row without end_time is an operation that stopped half-way.
CREATE TABLE `pos_proc_log` (
  `nidx`       INT         NOT NULL AUTO_INCREMENT,
  `ocode`      INT         NOT NULL DEFAULT 1,
  `user_code`  INT         NOT NULL DEFAULT 0,
  `pc_name`    VARCHAR(50) NOT NULL DEFAULT '',
  `proc_type`  TINYINT     NOT NULL DEFAULT 0,
  `key_type`   TINYINT     NOT NULL DEFAULT 0,
  `mkey`       INT         NOT NULL DEFAULT 0,
  `sub_key`    INT         NOT NULL DEFAULT 0,
  `start_time` DATETIME    NOT NULL,
  `end_time`   DATETIME    NULL     DEFAULT NULL,
  PRIMARY KEY (`nidx`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Receipt layout 1 (the default of the POS setting POS_영수증양식). rep_type: 0 a value of the receipt's data (rep_col;
-- data_type 0 text after the alias, 1 an amount right-aligned), 1 the item list (column widths; bigfontyn 0 = barcode
-- under the name), 2 filled in by the program (rcode 6 user, 10 print time, 14 balance before, 24 balance now),
-- 3 approvals (rcode 28 card/cash-receipt approvals, 29 signature line, 30 deal number barcode), 4 the memo text.
-- rcode 0 is a dividing line. The held-sale slip takes the first 12 rows.
INSERT INTO `receipt_d` (`nidx`, `seq`, `rcode`, `rep_name`, `rep_alias`, `rep_col`, `rep_type`, `data_type`, `prod_length`, `qty_length`, `price_lenght`, `total_lenght`, `total_length`, `bigfontyn`, `doublelineyn`, `memo`) VALUES
  (1,  1,  1, '상호',         '상호 :',       'o_comp_name',   0, 0,  0, 0, 0, 0, 42, 0, 0, ''),
  (1,  2,  2, '주소',         '주소 :',       'o_addr',        0, 0,  0, 0, 0, 0, 42, 0, 1, ''),
  (1,  3,  3, '사업자번호',   '사업자번호 :', 'comp_sn',       0, 0,  0, 0, 0, 0, 42, 0, 0, ''),
  (1,  4,  4, '대표자',       '대표자 :',     'ceo_name',      0, 0,  0, 0, 0, 0, 42, 0, 0, ''),
  (1,  5,  5, '전화번호',     '전화번호 :',   'o_telno',       0, 0,  0, 0, 0, 0, 42, 0, 0, ''),
  (1,  6,  6, '담당자',       '담당자 :',     '',              2, 0,  0, 0, 0, 0, 42, 0, 0, ''),
  (1,  7, 10, '출력일시',     '출력일시 :',   '',              2, 0,  0, 0, 0, 0, 42, 0, 0, ''),
  (1,  8,  7, '거래번호',     '거래번호 :',   'dealnum',       0, 0,  0, 0, 0, 0, 42, 0, 0, ''),
  (1,  9,  0, '구분선',       '',             '',              0, 0,  0, 0, 0, 0, 42, 0, 0, ''),
  (1, 10,  8, '품목',         '',             '',              1, 0, 20, 6, 8, 8, 42, 0, 0, ''),
  (1, 11,  0, '구분선',       '',             '',              0, 0,  0, 0, 0, 0, 42, 0, 0, ''),
  (1, 12,  9, '합계',         '합계',         'tot_amt',       0, 1,  0, 0, 0, 0, 42, 1, 0, ''),
  (1, 13, 11, '과세물품가액', '과세물품가액', 'sup_tax',       0, 1,  0, 0, 0, 0, 42, 0, 0, ''),
  (1, 14, 12, '부가세',       '부가세',       'vat',           0, 1,  0, 0, 0, 0, 42, 0, 0, ''),
  (1, 15, 13, '면세물품가액', '면세물품가액', 'sup_notax',     0, 1,  0, 0, 0, 0, 42, 0, 0, ''),
  (1, 16,  0, '구분선',       '',             '',              0, 0,  0, 0, 0, 0, 42, 0, 0, ''),
  (1, 17, 15, '받은금액',     '받은금액',     'receive_money', 0, 1,  0, 0, 0, 0, 42, 0, 0, ''),
  (1, 18, 16, '현금',         '현금',         'cash_amount',   0, 1,  0, 0, 0, 0, 42, 0, 0, ''),
  (1, 19, 17, '카드',         '카드',         'card_amount',   0, 1,  0, 0, 0, 0, 42, 0, 0, ''),
  (1, 20, 18, '할인',         '할인',         'dc',            0, 1,  0, 0, 0, 0, 42, 0, 0, ''),
  (1, 21, 19, '거스름돈',     '거스름돈',     'changemoney',   0, 1,  0, 0, 0, 0, 42, 0, 0, ''),
  (1, 22, 14, '전미수',       '전미수',       '',              2, 0,  0, 0, 0, 0, 42, 0, 0, ''),
  (1, 23, 24, '현미수',       '현미수',       '',              2, 0,  0, 0, 0, 0, 42, 0, 0, ''),
  (1, 24, 28, '카드승인',     '',             '',              3, 0,  0, 0, 0, 0, 42, 0, 0, ''),
  (1, 25, 29, '서명',         '',             '',              3, 0,  0, 0, 0, 0, 42, 0, 0, ''),
  (1, 26, 30, '거래번호 바코드', '',          '',              3, 0,  0, 0, 0, 0, 42, 0, 0, ''),
  (1, 27,  0, '구분선',       '',             '',              0, 0,  0, 0, 0, 0, 42, 0, 0, ''),
  (1, 28, 31, '문구',         '',             '',              4, 0,  0, 0, 0, 0, 42, 0, 0, '감사합니다.');
