-- Print counters of the LIS reports, the number of samples of each report kind in a period, and
-- the print log of a customer.

-- LIS database (appSettings Connection).
USE lisdb;

-- How often each report was printed: Kind names the counter, ReportKey the report (its id, id|bllb
-- or yqdh|cdrq|ybbh).
CREATE TABLE IF NOT EXISTS ReportPrintCount (
    Kind VARCHAR(20) NOT NULL,
    ReportKey VARCHAR(100) NOT NULL,
    PrintCount INT NOT NULL DEFAULT 0,
    PrintTime DATETIME,
    PRIMARY KEY (Kind, ReportKey)
);

-- Counts one more print of a report (the print counters below).
DROP PROCEDURE IF EXISTS proc_AddPrintCount;
DELIMITER //
CREATE PROCEDURE proc_AddPrintCount(IN kind VARCHAR(20), IN reportKey VARCHAR(100))
BEGIN
    INSERT INTO ReportPrintCount (Kind, ReportKey, PrintCount, PrintTime) VALUES (kind, reportKey, 1, NOW())
    ON DUPLICATE KEY UPDATE PrintCount = PrintCount + 1, PrintTime = NOW();
END //
DELIMITER ;

-- Routine report (ReportWebBiz.PrintCount(yqdh, ybbh, cdrq)).
DROP PROCEDURE IF EXISTS proc_ybPrintCount;
DELIMITER //
CREATE PROCEDURE proc_ybPrintCount(IN yqdh VARCHAR(20), IN cdrq VARCHAR(30), IN ybbh VARCHAR(20))
BEGIN
    CALL proc_AddPrintCount('yb', CONCAT_WS('|', yqdh, cdrq, ybbh));
END //
DELIMITER ;

-- Each report of '$'-terminated lists of yqdh, cdrq and ybbh (ReportWebBiz.Hpv23PrintCount).
DROP PROCEDURE IF EXISTS proc_HPV23_PrintCount;
DELIMITER //
CREATE PROCEDURE proc_HPV23_PrintCount(IN yqdhs VARCHAR(4000), IN cdrqs VARCHAR(4000), IN ybbhs VARCHAR(4000))
BEGIN
    DECLARE i INT DEFAULT 1;
    DECLARE n INT DEFAULT 1 + LENGTH(yqdhs) - LENGTH(REPLACE(yqdhs, '$', ''));
    WHILE i <= n AND SUBSTRING_INDEX(SUBSTRING_INDEX(yqdhs, '$', i), '$', -1) <> '' DO
        CALL proc_AddPrintCount('HPV23', CONCAT_WS('|', SUBSTRING_INDEX(SUBSTRING_INDEX(yqdhs, '$', i), '$', -1),
            SUBSTRING_INDEX(SUBSTRING_INDEX(cdrqs, '$', i), '$', -1), SUBSTRING_INDEX(SUBSTRING_INDEX(ybbhs, '$', i), '$', -1)));
        SET i = i + 1;
    END WHILE;
END //
DELIMITER ;

-- Molecular report by sample number (ReportWebBiz.PrintCount(ybbh)).
DROP PROCEDURE IF EXISTS proc_XJDetailPrintCount;
DELIMITER //
CREATE PROCEDURE proc_XJDetailPrintCount(IN ybbh VARCHAR(20))
BEGIN
    CALL proc_AddPrintCount('XJDetail', ybbh);
END //
DELIMITER ;

-- Cytology report by id and kind (ReportWebBiz.PrintCount(id, bllb)).
DROP PROCEDURE IF EXISTS proc_blprintCount;
DELIMITER //
CREATE PROCEDURE proc_blprintCount(IN id VARCHAR(30), IN bllb VARCHAR(20))
BEGIN
    CALL proc_AddPrintCount('blprint', CONCAT_WS('|', id, bllb));
END //
DELIMITER ;

-- Gynaecology report (ReportWebBiz.GSPrintCount).
DROP PROCEDURE IF EXISTS proc_GS_PrintCount;
DELIMITER //
CREATE PROCEDURE proc_GS_PrintCount(IN id VARCHAR(30), IN blzbid VARCHAR(20))
BEGIN
    CALL proc_AddPrintCount('GS', CONCAT_WS('|', id, blzbid));
END //
DELIMITER ;

-- External test report (ReportWebBiz.WHPrintCount).
DROP PROCEDURE IF EXISTS proc_WH_PrintCount;
DELIMITER //
CREATE PROCEDURE proc_WH_PrintCount(IN id VARCHAR(30), IN blzbid VARCHAR(20))
BEGIN
    CALL proc_AddPrintCount('WH', CONCAT_WS('|', id, blzbid));
END //
DELIMITER ;

-- Pathology report (ReportWebBiz.BLPrintCount).
DROP PROCEDURE IF EXISTS proc_BL_PrintCount;
DELIMITER //
CREATE PROCEDURE proc_BL_PrintCount(IN id VARCHAR(30), IN bzlbid VARCHAR(20))
BEGIN
    CALL proc_AddPrintCount('BL', CONCAT_WS('|', id, bzlbid));
END //
DELIMITER ;

-- Liquid-based cytology report (ReportWebBiz.LAPrintCount).
DROP PROCEDURE IF EXISTS proc_LA_PrintCount;
DELIMITER //
CREATE PROCEDURE proc_LA_PrintCount(IN id VARCHAR(30))
BEGIN
    CALL proc_AddPrintCount('LA', id);
END //
DELIMITER ;

-- TCT report (ReportWebBiz.TCTPrintCount).
DROP PROCEDURE IF EXISTS proc_TCT_PrintCount;
DELIMITER //
CREATE PROCEDURE proc_TCT_PrintCount(IN id VARCHAR(30))
BEGIN
    CALL proc_AddPrintCount('TCT', id);
END //
DELIMITER ;

-- Bone marrow report (ReportWebBiz.GPPrintCount).
DROP PROCEDURE IF EXISTS proc_BLGP_PrintCount;
DELIMITER //
CREATE PROCEDURE proc_BLGP_PrintCount(IN id VARCHAR(30))
BEGIN
    CALL proc_AddPrintCount('BLGP', id);
END //
DELIMITER ;

-- Special test report (ReportWebBiz.SpPrintCount).
DROP PROCEDURE IF EXISTS proc_spprintCount;
DELIMITER //
CREATE PROCEDURE proc_spprintCount(IN id VARCHAR(30))
BEGIN
    CALL proc_AddPrintCount('sp', id);
END //
DELIMITER ;

-- Cervical screening report by barcode (ReportWebBiz.CqscPrintCount).
DROP PROCEDURE IF EXISTS proc_cqscprintCount;
DELIMITER //
CREATE PROCEDURE proc_cqscprintCount(IN id VARCHAR(30))
BEGIN
    CALL proc_AddPrintCount('cqsc', id);
END //
DELIMITER ;

-- For each report kind in the order the caller names its tables, the samples (barcodes) of the
-- login's customers tested in the period and how many of them were printed
-- (ReportWebBiz.GetNumberByDate).
DROP PROCEDURE IF EXISTS proc_Numberbydate;
DELIMITER //
CREATE PROCEDURE proc_Numberbydate(IN Begincdrq VARCHAR(30), IN Endcdrq VARCHAR(30), IN Logid VARCHAR(50))
BEGIN
    DECLARE kinds VARCHAR(500) DEFAULT '常规临床,微生物,HPV32,P区耐药,分子病理,流式细胞,常规病理,细胞病理查询,液基薄层细胞学(非妇科),微核分析,骨髓活检病理,TCT,两癌,遗传骨髓,特殊报告单';
    DECLARE i INT DEFAULT 1;
    WHILE i <= 15 DO
        SELECT COUNT(DISTINCT r.Ybid) AS Number, COUNT(DISTINCT IF(r.PrintCount > 0, r.Ybid, NULL)) AS PrintNumber
        FROM braviliareportserver.T_ReportCenter r
        WHERE r.ReportType = SUBSTRING_INDEX(SUBSTRING_INDEX(kinds, ',', i), ',', -1)
          AND DATE(r.Cdrq) BETWEEN DATE(Begincdrq) AND DATE(Endcdrq) AND fn_LoginSeesCustomer(Logid, r.Khdh);
        SET i = i + 1;
    END WHILE;
END //
DELIMITER ;

-- A date as SQL Server reads text in its default settings: year first, or month/day/year.
DROP FUNCTION IF EXISTS fn_TextDate;
DELIMITER //
CREATE FUNCTION fn_TextDate(p VARCHAR(30)) RETURNS DATETIME DETERMINISTIC
RETURN IF(p REGEXP '^[0-9]{4}', CAST(p AS DATETIME), STR_TO_DATE(p, IF(LOCATE(':', p) > 0, '%m/%d/%Y %H:%i:%s', '%m/%d/%Y')));
//
DELIMITER ;

-- One page (from 1) of a customer's printed reports in a period, newest first, then their number
-- (LogBiz.GetPrintLogByHId).
DROP PROCEDURE IF EXISTS rpt_PrintLog;
DELIMITER //
CREATE PROCEDURE rpt_PrintLog(IN Hid VARCHAR(20), IN dt1 VARCHAR(30), IN dt2 VARCHAR(30), IN pageSize INT, IN pageIndex INT)
BEGIN
    DECLARE v_offset INT DEFAULT (GREATEST(pageIndex, 1) - 1) * pageSize;
    SELECT l.PrintSN, l.ReportId, l.Ybid, l.Brxm, l.Khdh, l.logid, l.ip, l.printType, l.PrintTime
    FROM WebPrintLog l
    WHERE l.Khdh = Hid AND l.PrintTime BETWEEN fn_TextDate(dt1) AND fn_TextDate(dt2)
    ORDER BY l.PrintTime DESC, l.Id DESC
    LIMIT pageSize OFFSET v_offset;
    SELECT COUNT(*) AS allcount FROM WebPrintLog l
    WHERE l.Khdh = Hid AND l.PrintTime BETWEEN fn_TextDate(dt1) AND fn_TextDate(dt2);
END //
DELIMITER ;
