-- What the Excel exports, the hospital lists and the statistics of the business layer read
-- (ReportCSBiz, Biz_VelraRex_YbQuery, AnalyzeBiz, ProjectAnalyzeBiz). A sample belongs to the
-- customer whose code begins its barcode (LEFT(ybid, 6)).

-- LIS database (appSettings Connection).
USE lisdb;

-- Samples: sending department, clinical diagnosis, check time and status.
ALTER TABLE lis_ybxx
    ADD COLUMN IF NOT EXISTS khks VARCHAR(50),
    ADD COLUMN IF NOT EXISTS lczd VARCHAR(200),
    ADD COLUMN IF NOT EXISTS shrq DATETIME,
    ADD COLUMN IF NOT EXISTS ybzt VARCHAR(5);

-- Customers: English name, print form, business owner (营销人) and the discount rate of their prices.
ALTER TABLE xt_yymc_print
    ADD COLUMN IF NOT EXISTS ywmc VARCHAR(100),
    ADD COLUMN IF NOT EXISTS printfs VARCHAR(20),
    ADD COLUMN IF NOT EXISTS ywy VARCHAR(20),
    ADD COLUMN IF NOT EXISTS discount DECIMAL(4, 2) NOT NULL DEFAULT 1;

-- Items: price of one test.
ALTER TABLE xt_xmb ADD COLUMN IF NOT EXISTS price DECIMAL(10, 2) NOT NULL DEFAULT 0;

-- A login's Excel columns: the English names and their Chinese captions, as lists.
CREATE TABLE IF NOT EXISTS Table_Export_Field (
    Logid VARCHAR(50) NOT NULL PRIMARY KEY,
    En VARCHAR(4000),
    Zh VARCHAR(4000),
    createTime DATETIME,
    updateTime DATETIME
);

-- Departments: large areas (Upid 0), their small areas, and these the cities; a customer is in the
-- city whose code begins its login name.
CREATE TABLE IF NOT EXISTS xt_department (
    id INT NOT NULL PRIMARY KEY,
    Departmentname VARCHAR(50),
    Upid INT NOT NULL DEFAULT 0,
    DepartScode VARCHAR(10)
);

-- Data permissions: a login sees the customers whose code begins with pur.
CREATE TABLE IF NOT EXISTS a_datapur (
    LoginId VARCHAR(50) NOT NULL,
    pur VARCHAR(10) NOT NULL,
    PRIMARY KEY (LoginId, pur)
);

-- Each customer with its city, small and large area (AnalyzeDA's lists and comparisons).
CREATE OR REPLACE VIEW v_HospitalArea AS
SELECT h.dh, h.mc, h.ywy, h.discount, c.id AS cityid, c.Departmentname AS cityname, c.DepartScode,
       s.id AS smallid, s.Departmentname AS smallname, l.id AS largeid, l.Departmentname AS largename
FROM xt_yymc_print h
LEFT JOIN (xt_department c JOIN xt_department s ON s.id = c.Upid JOIN xt_department l ON l.id = s.Upid AND l.Upid = 0)
    ON h.LoginName LIKE CONCAT(c.DepartScode, '%');

-- Whether a time lies in a range whose ends ('' or NULL: open) are dates or times.
DROP FUNCTION IF EXISTS fn_InPeriod;
DELIMITER //
CREATE FUNCTION fn_InPeriod(d DATETIME, b VARCHAR(30), e VARCHAR(30)) RETURNS TINYINT DETERMINISTIC
RETURN (IFNULL(b, '') = '' OR d >= b) AND (IFNULL(e, '') = '' OR DATE(d) <= e);
//
DELIMITER ;

-- Whether a value is in a comma list ('' or NULL: any value).
DROP FUNCTION IF EXISTS fn_InList;
DELIMITER //
CREATE FUNCTION fn_InList(v VARCHAR(50), list VARCHAR(4000)) RETURNS TINYINT DETERMINISTIC
RETURN IFNULL(list, '') = '' OR FIND_IN_SET(v, list) > 0;
//
DELIMITER ;

-- ReportCSBiz.GetHospitalList: the customers with samples reported in the period, of one print
-- form when given, with their English names.
DROP PROCEDURE IF EXISTS proc_ReportA5;
DELIMITER //
CREATE PROCEDURE proc_ReportA5(IN beginbgrq VARCHAR(30), IN endbgrq VARCHAR(30), IN printfs VARCHAR(20))
BEGIN
    SELECT h.dh, h.mc, h.ywmc FROM xt_yymc_print h
    WHERE fn_InList(h.printfs, printfs)
      AND EXISTS (SELECT 1 FROM lis_ybxx y WHERE LEFT(y.ybid, 6) = h.dh AND fn_InPeriod(y.bgrq, beginbgrq, endbgrq))
    ORDER BY h.dh;
END //
DELIMITER ;

-- ReportCSBiz.GetCustomerList: the customers with samples reported in the period, with the sample
-- number ybh when given.
DROP PROCEDURE IF EXISTS proc_printbybyh;
DELIMITER //
CREATE PROCEDURE proc_printbybyh(IN beginbgrq VARCHAR(30), IN endbgrq VARCHAR(30), IN ybh VARCHAR(20))
BEGIN
    SELECT h.dh, h.mc FROM xt_yymc_print h
    WHERE EXISTS (SELECT 1 FROM lis_ybxx y WHERE LEFT(y.ybid, 6) = h.dh AND fn_InPeriod(y.bgrq, beginbgrq, endbgrq) AND fn_InList(y.ybbh, ybh))
    ORDER BY h.dh;
END //
DELIMITER ;

-- ReportCSBiz.GetTotal: per customer the samples of a status reported in the period and their
-- results, then the total row (dh NULL).
DROP PROCEDURE IF EXISTS proc_statReport;
DELIMITER //
CREATE PROCEDURE proc_statReport(IN beginbgrq VARCHAR(30), IN endbgrq VARCHAR(30), IN ybzt VARCHAR(5))
BEGIN
    SELECT t.dh, IF(t.dh IS NULL, '合计', t.mc) AS mc, t.ybsl, t.xmsl
    FROM (SELECT LEFT(y.ybid, 6) AS dh, MAX(h.mc) AS mc, COUNT(DISTINCT y.yqdh, y.cdrq, y.ybbh) AS ybsl, COUNT(a.xmdh) AS xmsl
          FROM lis_ybxx y
          LEFT JOIN xt_yymc_print h ON h.dh = LEFT(y.ybid, 6)
          LEFT JOIN lis_xmcdz a ON a.yqdh = y.yqdh AND a.cdrq = y.cdrq AND a.ybbh = y.ybbh
          WHERE y.ybzt = ybzt AND fn_InPeriod(y.bgrq, beginbgrq, endbgrq)
          GROUP BY LEFT(y.ybid, 6) WITH ROLLUP) t
    ORDER BY t.dh IS NULL, t.dh;
END //
DELIMITER ;

-- The Excel rows of the samples in temporary table tmp_ExportSamples, one per result, in the
-- columns ReportCSBiz.GetNameByKey names; drops the table.
DROP PROCEDURE IF EXISTS rpt_ExportRows;
DELIMITER //
CREATE PROCEDURE rpt_ExportRows()
BEGIN
    SELECT ROW_NUMBER() OVER (ORDER BY y.cdrq, y.yqdh, y.ybbh, a.xmbh) AS ID, y.yqdh, y.cdrq, y.ybbh, y.ybid, y.yytm,
           y.brxm, y.brxb, y.brnl, y.brbq, y.khks, y.bblx AS mc, y.lczd, y.cyrq, y.jyys, y.shys, y.shrq, y.bgrq, y.ybzt,
           a.xmdh, b.xmmc, a.xmcdz, a.gdbj, a.ckz, a.dw, y.beizhu
    FROM tmp_ExportSamples y
    JOIN lis_xmcdz a ON a.yqdh = y.yqdh AND a.cdrq = y.cdrq AND a.ybbh = y.ybbh
    LEFT JOIN xt_xmb b ON b.yqdh = a.yqdh AND b.xmdh = a.xmdh
    ORDER BY ID;
    DROP TEMPORARY TABLE tmp_ExportSamples;
END //
DELIMITER ;

-- ReportCSBiz.GetRpt_YBQueryexecl: the Excel rows of the samples taken and tested in the periods, of
-- the customers (codes "a,b") when given, that the login sees.
DROP PROCEDURE IF EXISTS proc_YBQueryexecl_new;
DELIMITER //
CREATE PROCEDURE proc_YBQueryexecl_new(IN BeginCyrq VARCHAR(30), IN EndCyrq VARCHAR(30), IN Begincdrq VARCHAR(30), IN Endcdrq VARCHAR(30), IN Hospitaldhs VARCHAR(4000), IN Logid VARCHAR(50))
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmp_ExportSamples;
    CREATE TEMPORARY TABLE tmp_ExportSamples AS
    SELECT y.* FROM lis_ybxx y
    WHERE fn_InPeriod(y.cyrq, BeginCyrq, EndCyrq) AND fn_InPeriod(y.cdrq, Begincdrq, Endcdrq)
      AND fn_InList(LEFT(y.ybid, 6), Hospitaldhs) AND fn_LoginSeesCustomer(Logid, LEFT(y.ybid, 6));
    CALL rpt_ExportRows();
END //
DELIMITER ;

-- ReportCSBiz.EditField: stores a login's Excel columns (English names and captions).
DROP PROCEDURE IF EXISTS proc_Export_Edit;
DELIMITER //
CREATE PROCEDURE proc_Export_Edit(IN logid VARCHAR(50), IN en VARCHAR(4000), IN zh VARCHAR(4000))
BEGIN
    INSERT INTO Table_Export_Field (Logid, En, Zh, createTime, updateTime) VALUES (logid, en, zh, NOW(), NOW())
    ON DUPLICATE KEY UPDATE En = en, Zh = zh, updateTime = NOW();
END //
DELIMITER ;

-- ReportCSBiz.GetExportField: a login's Excel columns.
DROP PROCEDURE IF EXISTS proc_Export_Field;
DELIMITER //
CREATE PROCEDURE proc_Export_Field(IN logid VARCHAR(50))
BEGIN
    SELECT f.En, f.Zh, f.Logid, f.createTime, f.updateTime FROM Table_Export_Field f WHERE f.Logid = logid;
END //
DELIMITER ;

-- The samples of the VelraRex list and export as tmp_ExportSamples: reported and tested in the
-- periods, of a barcode, patient name part, diagnosis part and status when given, that the login sees.
DROP PROCEDURE IF EXISTS rpt_VelraRexSamples;
DELIMITER //
CREATE PROCEDURE rpt_VelraRexSamples(IN BeginBgrq VARCHAR(30), IN EndBgrq VARCHAR(30), IN Begincdrq VARCHAR(30), IN Endcdrq VARCHAR(30),
    IN Txm VARCHAR(30), IN brxm VARCHAR(50), IN Lczd VARCHAR(200), IN Ybzt VARCHAR(5), IN Logid VARCHAR(50))
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmp_ExportSamples;
    CREATE TEMPORARY TABLE tmp_ExportSamples AS
    SELECT y.* FROM lis_ybxx y
    WHERE fn_InPeriod(y.bgrq, BeginBgrq, EndBgrq) AND fn_InPeriod(y.cdrq, Begincdrq, Endcdrq) AND fn_InList(y.ybid, Txm)
      AND y.brxm LIKE CONCAT('%', IFNULL(brxm, ''), '%') AND IFNULL(y.lczd, '') LIKE CONCAT('%', IFNULL(Lczd, ''), '%')
      AND fn_InList(y.ybzt, Ybzt) AND fn_LoginSeesCustomer(Logid, LEFT(y.ybid, 6));
END //
DELIMITER ;

-- Biz_VelraRex_YbQuery.GetVelraRexYbList: the samples.
DROP PROCEDURE IF EXISTS proc_VelraRex_YBQuery;
DELIMITER //
CREATE PROCEDURE proc_VelraRex_YBQuery(IN BeginBgrq VARCHAR(30), IN EndBgrq VARCHAR(30), IN Begincdrq VARCHAR(30), IN Endcdrq VARCHAR(30),
    IN Txm VARCHAR(30), IN brxm VARCHAR(50), IN Lczd VARCHAR(200), IN Ybzt VARCHAR(5), IN Logid VARCHAR(50))
BEGIN
    CALL rpt_VelraRexSamples(BeginBgrq, EndBgrq, Begincdrq, Endcdrq, Txm, brxm, Lczd, Ybzt, Logid);
    SELECT y.yqdh, y.cdrq, y.ybbh, y.ybid, y.yytm, y.brxm, y.brxb, y.brnl, y.lczd, y.ybzt, y.cyrq, y.bgrq
    FROM tmp_ExportSamples y ORDER BY y.bgrq DESC, y.ybid;
    DROP TEMPORARY TABLE tmp_ExportSamples;
END //
DELIMITER ;

-- Biz_VelraRex_YbQuery.GetVelraRexExportList: the Excel rows of these samples.
DROP PROCEDURE IF EXISTS proc_VelraRex_Export;
DELIMITER //
CREATE PROCEDURE proc_VelraRex_Export(IN BeginBgrq VARCHAR(30), IN EndBgrq VARCHAR(30), IN Begincdrq VARCHAR(30), IN Endcdrq VARCHAR(30),
    IN Txm VARCHAR(30), IN brxm VARCHAR(50), IN Lczd VARCHAR(200), IN Ybzt VARCHAR(5), IN Logid VARCHAR(50))
BEGIN
    CALL rpt_VelraRexSamples(BeginBgrq, EndBgrq, Begincdrq, Endcdrq, Txm, brxm, Lczd, Ybzt, Logid);
    CALL rpt_ExportRows();
END //
DELIMITER ;

-- Biz_VelraRex_YbQuery.GetVelraRexYbDetailList: the results of a sample in item order.
DROP PROCEDURE IF EXISTS proc_VelraRex_YBDetailQuery;
DELIMITER //
CREATE PROCEDURE proc_VelraRex_YBDetailQuery(IN yqdh VARCHAR(20), IN cdrq VARCHAR(30), IN ybbh VARCHAR(20))
BEGIN
    SELECT a.xmdh, b.xmmc, b.ywmc, a.xmcdz, a.gdbj, a.ckz, a.dw
    FROM lis_xmcdz a LEFT JOIN xt_xmb b ON b.yqdh = a.yqdh AND b.xmdh = a.xmdh
    WHERE a.yqdh = yqdh AND a.cdrq = cdrq AND a.ybbh = ybbh
    ORDER BY a.xmbh;
END //
DELIMITER ;

-- Biz_VelraRex_YbQuery.GetVelraRexYbPrintDetail: the routine report data of the samples.
DROP PROCEDURE IF EXISTS proc_VelraRex_YBDetailPrint;
DELIMITER //
CREATE PROCEDURE proc_VelraRex_YBDetailPrint(IN yqdh VARCHAR(4000), IN cdrq VARCHAR(4000), IN ybbh VARCHAR(4000))
BEGIN
    CALL proc_YBDetailPrintMerge_dbdy_new(yqdh, cdrq, ybbh, '0');
END //
DELIMITER ;

-- AnalyzeDA's lists of a level (1 large areas, 2 small areas, 3 cities) that have customers the
-- login sees.
DROP PROCEDURE IF EXISTS rpt_AreaQuery;
DELIMITER //
CREATE PROCEDURE rpt_AreaQuery(IN lvl INT, IN Logid VARCHAR(50))
BEGIN
    SELECT DISTINCT d.* FROM v_HospitalArea a
    JOIN a_datapur p ON p.pur = LEFT(a.dh, 2) AND p.LoginId = Logid
    JOIN xt_department d ON d.id = ELT(lvl, a.largeid, a.smallid, a.cityid)
    ORDER BY d.id;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS Sys_LargeAreaQuery;
CREATE PROCEDURE Sys_LargeAreaQuery(IN Logid VARCHAR(50)) CALL rpt_AreaQuery(1, Logid);
DROP PROCEDURE IF EXISTS Sys_SmallAreaQuery;
CREATE PROCEDURE Sys_SmallAreaQuery(IN Logid VARCHAR(50)) CALL rpt_AreaQuery(2, Logid);
DROP PROCEDURE IF EXISTS Sys_CityQuery;
CREATE PROCEDURE Sys_CityQuery(IN Logid VARCHAR(50)) CALL rpt_AreaQuery(3, Logid);

-- AnalyzeDA.SearchBusiUser: the business owners of the customers the login sees.
DROP PROCEDURE IF EXISTS xt_BusiUserQuery;
CREATE PROCEDURE xt_BusiUserQuery(IN Logid VARCHAR(50))
    SELECT DISTINCT h.ywy FROM xt_yymc_print h JOIN a_datapur p ON p.pur = LEFT(h.dh, 2) AND p.LoginId = Logid
    WHERE h.ywy IS NOT NULL ORDER BY h.ywy;

-- AnalyzeDA.searchHospital: the customers the login sees.
DROP PROCEDURE IF EXISTS xt_HospitalQuery;
CREATE PROCEDURE xt_HospitalQuery(IN Logid VARCHAR(50))
    SELECT h.* FROM xt_yymc_print h JOIN a_datapur p ON p.pur = LEFT(h.dh, 2) AND p.LoginId = Logid ORDER BY h.dh;

-- AnalyzeDA's comparisons of a level (1 large area, 2 small area, 3 city, 4 business owner, 5
-- customer): per unit in the list vals ('' all) the tests of the samples tested and taken in the
-- periods, of the instruments varLProjects and items varProjects (varPlUnion '1': either list),
-- as price (Quantity), number (Amount) and discounted price (DisCount) with their shares in
-- percent; then the total row. TendNo is the unit's name. Message is not read.
DROP PROCEDURE IF EXISTS rpt_CompStat;
DELIMITER //
CREATE PROCEDURE rpt_CompStat(IN lvl INT, IN BeginCdrq VARCHAR(30), IN EndCdrq VARCHAR(30), IN BeginCyrq VARCHAR(30), IN EndCyrq VARCHAR(30),
    IN vals VARCHAR(4000), IN varLProjects VARCHAR(4000), IN varProjects VARCHAR(4000), IN varPlUnion VARCHAR(10))
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmp_CompStat;
    CREATE TEMPORARY TABLE tmp_CompStat AS
    SELECT IF(lvl <= 3, u.k, NULL) AS deptid, IF(lvl = 3, MAX(u.DepartScode), NULL) AS DepartScode, IF(lvl >= 4, u.k, NULL) AS dh,
           MAX(u.nm) AS TendNo, SUM(u.price) AS Quantity, COUNT(*) AS Amount, ROUND(SUM(u.price * u.discount), 2) AS DisCount
    FROM (SELECT ELT(lvl, a.largeid, a.smallid, a.cityid, a.ywy, a.dh) AS k, ELT(lvl, a.largename, a.smallname, a.cityname, a.ywy, a.mc) AS nm,
                 a.DepartScode, a.discount, IFNULL(b.price, 0) AS price
          FROM lis_ybxx y
          JOIN v_HospitalArea a ON a.dh = LEFT(y.ybid, 6)
          JOIN lis_xmcdz r ON r.yqdh = y.yqdh AND r.cdrq = y.cdrq AND r.ybbh = y.ybbh
          LEFT JOIN xt_xmb b ON b.yqdh = r.yqdh AND b.xmdh = r.xmdh
          WHERE fn_InPeriod(y.cdrq, BeginCdrq, EndCdrq) AND fn_InPeriod(y.cyrq, BeginCyrq, EndCyrq)
            AND IF(varPlUnion = '1', FIND_IN_SET(r.yqdh, varLProjects) OR FIND_IN_SET(r.xmdh, varProjects),
                   fn_InList(r.yqdh, varLProjects) AND fn_InList(r.xmdh, varProjects))) u
    WHERE u.k IS NOT NULL AND fn_InList(u.k, vals)
    GROUP BY u.k;
    SELECT t.deptid, t.DepartScode, t.dh, t.TendNo,
           t.Quantity, ROUND(t.Quantity * 100 / SUM(t.Quantity) OVER (), 2) AS Quantitypercent,
           t.Amount, ROUND(t.Amount * 100 / SUM(t.Amount) OVER (), 2) AS AmountPercent,
           t.DisCount, ROUND(t.DisCount * 100 / SUM(t.DisCount) OVER (), 2) AS DisCountPercent
    FROM tmp_CompStat t ORDER BY t.Quantity DESC, t.TendNo;
    SELECT NULL AS deptid, NULL AS DepartScode, NULL AS dh, '合计' AS TendNo, IFNULL(SUM(t.Quantity), 0) AS Quantity, 100 AS Quantitypercent,
           IFNULL(SUM(t.Amount), 0) AS Amount, 100 AS AmountPercent, IFNULL(SUM(t.DisCount), 0) AS DisCount, 100 AS DisCountPercent
    FROM tmp_CompStat t;
    DROP TEMPORARY TABLE tmp_CompStat;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS xt_LargeAreaCompStat;
CREATE PROCEDURE xt_LargeAreaCompStat(IN BeginCdrq VARCHAR(30), IN EndCdrq VARCHAR(30), IN BeginCyrq VARCHAR(30), IN EndCyrq VARCHAR(30), IN varLargeAreas VARCHAR(4000),
    IN varLProjects VARCHAR(4000), IN varProjects VARCHAR(4000), IN varPlUnion VARCHAR(10), IN Message VARCHAR(200))
    CALL rpt_CompStat(1, BeginCdrq, EndCdrq, BeginCyrq, EndCyrq, varLargeAreas, varLProjects, varProjects, varPlUnion);
DROP PROCEDURE IF EXISTS xt_SmallAreaCompStat;
CREATE PROCEDURE xt_SmallAreaCompStat(IN BeginCdrq VARCHAR(30), IN EndCdrq VARCHAR(30), IN BeginCyrq VARCHAR(30), IN EndCyrq VARCHAR(30), IN varSmallAreas VARCHAR(4000),
    IN varLProjects VARCHAR(4000), IN varProjects VARCHAR(4000), IN varPlUnion VARCHAR(10), IN Message VARCHAR(200))
    CALL rpt_CompStat(2, BeginCdrq, EndCdrq, BeginCyrq, EndCyrq, varSmallAreas, varLProjects, varProjects, varPlUnion);
DROP PROCEDURE IF EXISTS xt_CityCompStat;
CREATE PROCEDURE xt_CityCompStat(IN BeginCdrq VARCHAR(30), IN EndCdrq VARCHAR(30), IN BeginCyrq VARCHAR(30), IN EndCyrq VARCHAR(30), IN varCitys VARCHAR(4000),
    IN varLProjects VARCHAR(4000), IN varProjects VARCHAR(4000), IN varPlUnion VARCHAR(10), IN Message VARCHAR(200))
    CALL rpt_CompStat(3, BeginCdrq, EndCdrq, BeginCyrq, EndCyrq, varCitys, varLProjects, varProjects, varPlUnion);
DROP PROCEDURE IF EXISTS xt_BusiUserCompStat;
CREATE PROCEDURE xt_BusiUserCompStat(IN BeginCdrq VARCHAR(30), IN EndCdrq VARCHAR(30), IN BeginCyrq VARCHAR(30), IN EndCyrq VARCHAR(30), IN varBusiusers VARCHAR(4000),
    IN varLProjects VARCHAR(4000), IN varProjects VARCHAR(4000), IN varPlUnion VARCHAR(10), IN Message VARCHAR(200))
    CALL rpt_CompStat(4, BeginCdrq, EndCdrq, BeginCyrq, EndCyrq, varBusiusers, varLProjects, varProjects, varPlUnion);
DROP PROCEDURE IF EXISTS xt_HostpitalCompStat;
CREATE PROCEDURE xt_HostpitalCompStat(IN BeginCdrq VARCHAR(30), IN EndCdrq VARCHAR(30), IN BeginCyrq VARCHAR(30), IN EndCyrq VARCHAR(30), IN varHospitals VARCHAR(4000),
    IN varLProjects VARCHAR(4000), IN varProjects VARCHAR(4000), IN varPlUnion VARCHAR(10), IN Message VARCHAR(200))
    CALL rpt_CompStat(5, BeginCdrq, EndCdrq, BeginCyrq, EndCyrq, varHospitals, varLProjects, varProjects, varPlUnion);
