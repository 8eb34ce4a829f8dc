-- What the pathology (病理) and delayed / molecular pathology report PDFs read: the pathology cases,
-- the delay records of samples, the hospital rows merged into pathology data and the pathology
-- layout of the Report/ReportConfig variant.

-- LIS database (appSettings Connection).
USE lisdb;

-- Pathology cases (BLReport, YCReport.BindBLReport): Finterid the case a pathology report
-- (T_ReportCenter.Sampleid) is made of, blbh its number, ybid the barcode (customer code and number),
-- jstime received, cyrq collected; sjbb the specimen, rysj what was seen, blzd the diagnosis; bzlbid
-- the specimen kind the picture service takes; zddoctor, shdoctor and pzr the codes of the
-- diagnosing, checking and approving doctors.
CREATE TABLE IF NOT EXISTS t_bljbxxb (
    Finterid INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    blbh VARCHAR(20),
    ybid VARCHAR(12),
    brxm VARCHAR(20),
    brsex VARCHAR(4),
    brnl VARCHAR(10),
    sjks VARCHAR(40),
    jstime DATETIME,
    bgtime DATETIME
);
ALTER TABLE t_bljbxxb
    ADD COLUMN IF NOT EXISTS nllx VARCHAR(1),
    ADD COLUMN IF NOT EXISTS sjdoctor VARCHAR(200),
    ADD COLUMN IF NOT EXISTS sjbb VARCHAR(100),
    ADD COLUMN IF NOT EXISTS bzlbid INT NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS cyrq DATETIME,
    ADD COLUMN IF NOT EXISTS rysj TEXT,
    ADD COLUMN IF NOT EXISTS blzd TEXT,
    ADD COLUMN IF NOT EXISTS zddoctor VARCHAR(200),
    ADD COLUMN IF NOT EXISTS shdoctor VARCHAR(200),
    ADD COLUMN IF NOT EXISTS pzr VARCHAR(200);

-- Delay records of samples (YCReport): the reason, the delayed content, the expected report time
-- and the time the delay was checked.
CREATE TABLE IF NOT EXISTS lis_ycb (
    yqdh VARCHAR(20) NOT NULL,
    cdrq DATETIME NOT NULL,
    ybbh VARCHAR(20) NOT NULL,
    ycyy VARCHAR(500),
    ycnr VARCHAR(500),
    xcbgsj DATETIME,
    shsj DATETIME,
    PRIMARY KEY (yqdh, cdrq, ybbh)
);

-- The pathology cases of a case id or of a barcode, their customer as the sending unit, signature
-- flags for the report to fill in.
DROP PROCEDURE IF EXISTS rpt_BLCases;
DELIMITER //
CREATE PROCEDURE rpt_BLCases(IN finterid INT, IN barcode VARCHAR(12))
BEGIN
    SELECT b.Finterid, b.blbh, b.ybid, b.brxm, b.brsex, b.brnl, b.nllx, b.sjks, b.sjdoctor, b.sjbb, b.bzlbid,
           b.jstime, b.cyrq, b.bgtime, b.rysj, b.blzd, b.zddoctor, b.shdoctor, b.pzr, h.mc AS byh,
           '0' AS IsZDYSDisp, '0' AS IsSHYSDisp, '0' AS IsPZRDisp
    FROM t_bljbxxb b LEFT JOIN xt_yymc_print h ON h.dh = LEFT(b.ybid, 6)
    WHERE b.Finterid = finterid OR b.ybid = barcode
    ORDER BY b.Finterid;
END //
DELIMITER ;

-- The delay records of the LIS samples of a barcode, the last checked first.
DROP PROCEDURE IF EXISTS rpt_BLDelays;
DELIMITER //
CREATE PROCEDURE rpt_BLDelays(IN barcode VARCHAR(12))
BEGIN
    SELECT c.yqdh, c.cdrq, c.ybbh, c.ycyy, c.ycnr, c.xcbgsj, c.shsj
    FROM lis_ybxx y JOIN lis_ycb c ON c.yqdh = y.yqdh AND c.cdrq = y.cdrq AND c.ybbh = y.ybbh
    WHERE y.ybid = barcode
    ORDER BY c.shsj DESC;
END //
DELIMITER ;

-- The pathology case of a report (BLReport, ReportConfig/BLReport: ReportDA.GetPathologyReportDetail).
DROP PROCEDURE IF EXISTS proc_CGblQueryDetail;
DELIMITER //
CREATE PROCEDURE proc_CGblQueryDetail(IN id INT)
BEGIN
    CALL rpt_BLCases(id, NULL);
END //
DELIMITER ;

-- A delayed pathology case (YCReport.GetYCBLReport: ReportDA.GetYCPathologyReportDetail): the case,
-- then the delay records of its barcode.
DROP PROCEDURE IF EXISTS proc_CGblYCQueryDetail20150812_byzhangsan;
DELIMITER //
CREATE PROCEDURE proc_CGblYCQueryDetail20150812_byzhangsan(IN id INT)
BEGIN
    CALL rpt_BLCases(id, NULL);
    CALL rpt_BLDelays((SELECT b.ybid FROM t_bljbxxb b WHERE b.Finterid = id));
END //
DELIMITER ;

-- The molecular pathology (分子病理) cases of a barcode (YCReport.GetYCFZBLReport:
-- ReportDA.GetYCfzblxReportDetail), then the delay records of the barcode.
DROP PROCEDURE IF EXISTS proc_CGblYCQueryDetail20200812_byzhangsan;
DELIMITER //
CREATE PROCEDURE proc_CGblYCQueryDetail20200812_byzhangsan(IN id VARCHAR(12))
BEGIN
    CALL rpt_BLCases(NULL, id);
    CALL rpt_BLDelays(id);
END //
DELIMITER ;

-- Delayed routine reports (YCReport.GetYCClinicalReport: ReportDA.GetYCChinicalDetail): the samples
-- and results of the routine report, then the delay records of the samples in list order.
DROP PROCEDURE IF EXISTS proc_YCChinicalDetailPrintMerge_20150811_zhangsan;
DELIMITER //
CREATE PROCEDURE proc_YCChinicalDetailPrintMerge_20150811_zhangsan(IN yqdh VARCHAR(4000), IN cdrq VARCHAR(4000), IN ybbh VARCHAR(4000))
BEGIN
    CALL proc_YBDetailPrintMerge_dbdy_new(yqdh, cdrq, ybbh, '0');
    CALL rpt_ReportKeys(yqdh, cdrq, ybbh);
    SELECT c.yqdh, DATE_FORMAT(c.cdrq, '%Y-%m-%d %H:%i:%s') AS cdrq, c.ybbh, c.ycyy, c.ycnr, c.xcbgsj, c.shsj
    FROM tmp_ReportKeys k JOIN lis_ycb c ON c.yqdh = k.yqdh AND c.cdrq = k.cdrq AND c.ybbh = k.ybbh
    ORDER BY k.ord;
    DROP TEMPORARY TABLE tmp_ReportKeys;
END //
DELIMITER ;

-- Report-centre database (appSettings centerConnection and sqlCon).
USE braviliareportserver;

-- The layout of 杭州's pathology reports (ReportConfig/BLReport; T_ReportCate of 60_report_routing.sql).
INSERT INTO T_ReportCate (ReportName, BraviliaArea, TeportRepx)
SELECT '病理', '杭州', 'rptBLReport.repx' FROM DUAL
WHERE NOT EXISTS (SELECT 1 FROM T_ReportCate WHERE ReportName = '病理' AND BraviliaArea = '杭州');
