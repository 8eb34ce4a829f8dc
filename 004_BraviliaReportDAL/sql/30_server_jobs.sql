-- What the server's web methods read and write: log-in, report list and print list, print status and
-- print log, instruments, sample trace and results.

-- LIS database (appSettings Connection).
USE lisdb;

-- Child samples also carry the patient (read when a child barcode is searched).
ALTER TABLE FileRecieveInfoDetail
    ADD COLUMN IF NOT EXISTS PatientName VARCHAR(50),
    ADD COLUMN IF NOT EXISTS PatientSex VARCHAR(10),
    ADD COLUMN IF NOT EXISTS PatientAge VARCHAR(10),
    ADD COLUMN IF NOT EXISTS AgeType VARCHAR(10),
    ADD COLUMN IF NOT EXISTS PatientPhone VARCHAR(30);

-- One row per report printed: the print number groups the reports of one print.
CREATE TABLE IF NOT EXISTS WebPrintLog (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    PrintSN VARCHAR(30),
    ReportId INT,
    Ybid VARCHAR(30),
    Brxm VARCHAR(50),
    Khdh VARCHAR(20),
    logid VARCHAR(50),
    ip VARCHAR(50),
    printType VARCHAR(20),
    PrintTime DATETIME
);

-- Whether a login may see the reports of a customer: centre staff see all, a customer login its own.
DROP FUNCTION IF EXISTS fn_LoginSeesCustomer;
DELIMITER //
CREATE FUNCTION fn_LoginSeesCustomer(p_logid VARCHAR(50), p_khdh VARCHAR(20)) RETURNS TINYINT
READS SQL DATA
BEGIN
    RETURN EXISTS (SELECT 1 FROM xt_user u WHERE u.logid = p_logid)
        OR EXISTS (SELECT 1 FROM xt_yymc_print h WHERE h.dh = p_khdh AND (h.dh = p_logid OR h.LoginName = p_logid));
END //
DELIMITER ;

-- The user row of a login and password: a customer (by its login name) or an active centre user.
DROP PROCEDURE IF EXISTS proc_LoginQuery;
DELIMITER //
CREATE PROCEDURE proc_LoginQuery(IN Loginid VARCHAR(50), IN Password VARCHAR(100))
BEGIN
    SELECT h.dh AS logid, h.mc AS username, '客户' AS type, '客户' AS rolename, '客户' AS roletype
    FROM xt_yymc_print h WHERE h.LoginName = Loginid AND h.Password2 = Password
    UNION ALL
    SELECT u.logid, u.username, '中心' AS type, '中心用户' AS rolename, '中心' AS roletype
    FROM xt_user u WHERE u.logid = Loginid AND u.Password2 = Password AND u.status IN (0, 2)
    LIMIT 1;
END //
DELIMITER ;

-- Logs each report of a print (ids "12,15,") under one print number.
DROP PROCEDURE IF EXISTS rpt_AddWebPrintLog;
DELIMITER //
CREATE PROCEDURE rpt_AddWebPrintLog(IN ids VARCHAR(4000), IN logid VARCHAR(50), IN ip VARCHAR(50), IN printType VARCHAR(20), IN printSN VARCHAR(30))
BEGIN
    INSERT INTO WebPrintLog (PrintSN, ReportId, Ybid, Brxm, Khdh, logid, ip, printType, PrintTime)
    SELECT printSN, r.Id, r.Ybid, r.Brxm, r.Khdh, logid, ip, printType, NOW()
    FROM braviliareportserver.T_ReportCenter r WHERE FIND_IN_SET(r.Id, ids);
END //
DELIMITER ;

-- The prints of a period (of one customer when given): the prints, then their reports.
DROP PROCEDURE IF EXISTS rpt_SearchWebPrintLog;
DELIMITER //
CREATE PROCEDURE rpt_SearchWebPrintLog(IN printbeginDate DATETIME, IN printendDate DATETIME, IN CustomerCode VARCHAR(20))
BEGIN
    SELECT l.PrintSN, MIN(l.PrintTime) AS PrintTime, l.logid, l.ip, l.printType, COUNT(*) AS ReportCount
    FROM WebPrintLog l
    WHERE l.PrintTime BETWEEN printbeginDate AND printendDate AND (IFNULL(CustomerCode, '') = '' OR l.Khdh = CustomerCode)
    GROUP BY l.PrintSN, l.logid, l.ip, l.printType
    ORDER BY PrintTime DESC;
    SELECT l.PrintSN, l.ReportId, l.Ybid, l.Brxm, l.Khdh, l.PrintTime
    FROM WebPrintLog l
    WHERE l.PrintTime BETWEEN printbeginDate AND printendDate AND (IFNULL(CustomerCode, '') = '' OR l.Khdh = CustomerCode)
    ORDER BY l.PrintTime DESC, l.ReportId;
END //
DELIMITER ;

-- The instruments: code and name of the parameters of type 仪器代号.
DROP PROCEDURE IF EXISTS proc_GetReportYqdh;
DELIMITER //
CREATE PROCEDURE proc_GetReportYqdh()
BEGIN
    SELECT p.dh, p.mc FROM t_parm_info p WHERE p.lx = '仪器代号' ORDER BY p.dh;
END //
DELIMITER ;

-- The results of every report of a sample (barcode), report by report in item order.
DROP PROCEDURE IF EXISTS proc_YBDetailQueryByYbid;
DELIMITER //
CREATE PROCEDURE proc_YBDetailQueryByYbid(IN ybid VARCHAR(30))
BEGIN
    SELECT r.Id, r.ReportType, b.ywmc, b.xmmc, a.xmcdz,
           CASE WHEN a.gdbj IN ('g', 'bg') THEN '↑' WHEN a.gdbj IN ('d', 'bd') THEN '↓' WHEN a.gdbj = 'z' THEN '' ELSE a.gdbj END AS gdbj,
           a.ckz, a.dw, b.issz, a.jspd, b.syff, b.sjpp
    FROM braviliareportserver.T_ReportCenter r
    JOIN lis_xmcdz a ON a.yqdh = r.Yqdh AND a.cdrq = r.Cdrq AND a.ybbh = r.Ybbh
    LEFT JOIN xt_xmb b ON b.yqdh = a.yqdh AND b.xmdh = a.xmdh
    WHERE r.Ybid = ybid
    ORDER BY r.Id, a.xmbh;
END //
DELIMITER ;

-- Report-centre database (appSettings centerConnection and sqlCon).
USE braviliareportserver;

-- The report columns the list, the print list and the print status use.
ALTER TABLE T_ReportCenter
    ADD COLUMN IF NOT EXISTS Brxb VARCHAR(10),
    ADD COLUMN IF NOT EXISTS Brnl VARCHAR(10),
    ADD COLUMN IF NOT EXISTS brch VARCHAR(20),
    ADD COLUMN IF NOT EXISTS BedNo VARCHAR(20),
    ADD COLUMN IF NOT EXISTS Bh VARCHAR(20),
    ADD COLUMN IF NOT EXISTS Sampleid VARCHAR(30),
    ADD COLUMN IF NOT EXISTS Sjys VARCHAR(50),
    ADD COLUMN IF NOT EXISTS Sjks VARCHAR(50),
    ADD COLUMN IF NOT EXISTS PageType VARCHAR(20),
    ADD COLUMN IF NOT EXISTS PDFFileType VARCHAR(5),
    ADD COLUMN IF NOT EXISTS Bglx VARCHAR(20),
    ADD COLUMN IF NOT EXISTS ReportmodelType VARCHAR(20),
    ADD COLUMN IF NOT EXISTS area VARCHAR(20),
    ADD COLUMN IF NOT EXISTS pstime DATETIME,
    ADD COLUMN IF NOT EXISTS PrintCount INT NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS PrintDateTime DATETIME;

-- The steps a sample went through (received, tested, reported, ...).
CREATE TABLE IF NOT EXISTS T_ReportTrace (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Ybid VARCHAR(30),
    TraceTime DATETIME,
    TraceStep VARCHAR(50),
    Operator VARCHAR(50),
    Remark VARCHAR(200)
);

-- The ids of the reports a login may see (or of the customers khdhs, "A,B"), filtered as asked, into
-- the temporary table tmp_ReportList; bglxPrefix keeps the reports of that kind (COVID RNA 'ORFLAB').
-- The list procedures below call it.
DROP PROCEDURE IF EXISTS rpt_MatchReportCenter;
DELIMITER //
CREATE PROCEDURE rpt_MatchReportCenter(
    IN id VARCHAR(20), IN ybid VARCHAR(30), IN beginsjrq VARCHAR(30), IN endsjrq VARCHAR(30),
    IN beginbgrq VARCHAR(30), IN endbgrq VARCHAR(30), IN brxm VARCHAR(50), IN printcount VARCHAR(5),
    IN ybzt VARCHAR(5), IN hospital VARCHAR(20), IN isPDF VARCHAR(5), IN ReportType VARCHAR(20),
    IN paperType VARCHAR(20), IN logid VARCHAR(50), IN Sjks VARCHAR(50), IN Sjys VARCHAR(50),
    IN yqdh VARCHAR(20), IN BedNo VARCHAR(20), IN khdhs VARCHAR(4000), IN bglxPrefix VARCHAR(20))
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmp_ReportList;
    CREATE TEMPORARY TABLE tmp_ReportList AS
    SELECT r.Id FROM T_ReportCenter r
    WHERE IF(IFNULL(khdhs, '') = '', lisdb.fn_LoginSeesCustomer(logid, r.Khdh), FIND_IN_SET(r.Khdh, khdhs))
      AND (IFNULL(id, '') = '' OR r.Id = id)
      AND (IFNULL(ybid, '') = '' OR r.Ybid = ybid)
      AND (IFNULL(beginsjrq, '') = '' OR r.Sjrq >= beginsjrq)
      AND (IFNULL(endsjrq, '') = '' OR r.Sjrq <= endsjrq)
      AND (IFNULL(beginbgrq, '') = '' OR r.Bgrq >= beginbgrq)
      AND (IFNULL(endbgrq, '') = '' OR r.Bgrq <= endbgrq)
      AND (IFNULL(brxm, '') = '' OR r.Brxm LIKE CONCAT('%', brxm, '%'))
      AND (IFNULL(printcount, '') = '' OR (printcount = '0' AND r.PrintCount = 0) OR (printcount = '1' AND r.PrintCount > 0))
      AND (IFNULL(ybzt, '') IN ('', '-1') OR r.Ybzt = ybzt)
      AND (IFNULL(hospital, '') = '' OR r.Khdh = hospital)
      AND (IFNULL(isPDF, '') = '' OR r.PDFFileType = isPDF)
      AND (IFNULL(ReportType, '') IN ('', '全部') OR r.ReportType = ReportType)
      AND (IFNULL(paperType, '') = '' OR r.PageType = paperType)
      AND (IFNULL(Sjks, '') = '' OR r.Sjks LIKE CONCAT('%', Sjks, '%'))
      AND (IFNULL(Sjys, '') = '' OR r.Sjys LIKE CONCAT('%', Sjys, '%'))
      AND (IFNULL(yqdh, '') = '' OR r.Yqdh = yqdh)
      AND (IFNULL(BedNo, '') = '' OR r.BedNo = BedNo)
      AND (IFNULL(bglxPrefix, '') = '' OR r.Bglx LIKE CONCAT(bglxPrefix, '%'));
END //
DELIMITER ;

-- One page of the matched reports, newest report first, then the number of all rows; the child
-- samples of a mixed test stand in place of their report (Id "reportId_childBarcode"). A page size of
-- 0 or less gives all rows (the print list). The next match replaces tmp_ReportList.
DROP PROCEDURE IF EXISTS rpt_ReportCenterPage;
DELIMITER //
CREATE PROCEDURE rpt_ReportCenterPage(IN pageSize INT, IN pageIndex INT)
BEGIN
    DECLARE v_size INT DEFAULT IF(pageSize > 0, pageSize, 2147483647);
    DECLARE v_offset INT DEFAULT IF(pageSize > 0, (GREATEST(pageIndex, 1) - 1) * pageSize, 0);
    SELECT IF(c.id IS NULL, CAST(r.Id AS CHAR), CONCAT(r.Id, '_', c.ChildBarcode)) AS Id, IFNULL(c.ChildBarcode, r.Ybid) AS Ybid,
           r.Yytm, r.Ybbh, r.Yqdh, r.Cdrq, r.Bh, r.Sampleid, IFNULL(c.PatientName, r.Brxm) AS Brxm,
           IFNULL(c.PatientSex, r.Brxb) AS Brxb, IFNULL(c.PatientAge, r.Brnl) AS Brnl, r.brch,
           r.Sjrq, r.Bgrq, r.PrintCount, r.PrintDateTime, r.Ybzt, r.ReportType, r.PDFFileType, r.Bglx,
           r.PageType, r.ReportmodelType, r.Sjys, r.Sjks, h.mc AS hospitalname, r.Source, r.area, r.pstime
    FROM tmp_ReportList t
    JOIN T_ReportCenter r ON r.Id = t.Id
    LEFT JOIN lisdb.FileRecieveInfoDetail c ON c.Barcode = r.Ybid
    LEFT JOIN lisdb.xt_yymc_print h ON h.dh = r.Khdh
    ORDER BY r.Bgrq DESC, r.Id DESC, c.ChildBarcode
    LIMIT v_size OFFSET v_offset;
    SELECT COUNT(*) AS allcount FROM tmp_ReportList t
    JOIN T_ReportCenter r ON r.Id = t.Id
    LEFT JOIN lisdb.FileRecieveInfoDetail c ON c.Barcode = r.Ybid;
END //
DELIMITER ;

-- The report list of a login. whereSql is not applied: its callers pass "" or the login id, which logid already covers; nor are
-- xmContent, workplace and HealthCondition.
DROP PROCEDURE IF EXISTS `proc_QueryReportCenterByV3.1.4`;
DELIMITER //
CREATE PROCEDURE `proc_QueryReportCenterByV3.1.4`(
    IN id VARCHAR(20), IN ybid VARCHAR(30), IN beginsjrq VARCHAR(30), IN endsjrq VARCHAR(30),
    IN beginbgrq VARCHAR(30), IN endbgrq VARCHAR(30), IN brxm VARCHAR(50), IN printcount VARCHAR(5),
    IN ybzt VARCHAR(5), IN hospital VARCHAR(20), IN isPDF VARCHAR(5), IN ReportType VARCHAR(20),
    IN paperType VARCHAR(20), IN logid VARCHAR(50), IN whereSql VARCHAR(200), IN pageSize INT,
    IN pageIndex INT, IN Sjks VARCHAR(50), IN Sjys VARCHAR(50), IN yqdh VARCHAR(20),
    IN xmContent VARCHAR(200), IN workplace VARCHAR(50), IN BedNo VARCHAR(20), IN HealthCondition VARCHAR(50))
BEGIN
    CALL rpt_MatchReportCenter(id, ybid, beginsjrq, endsjrq, beginbgrq, endbgrq, brxm, printcount, ybzt, hospital,
        isPDF, ReportType, paperType, logid, Sjks, Sjys, yqdh, BedNo, NULL, NULL);
    CALL rpt_ReportCenterPage(pageSize, pageIndex);
END //
DELIMITER ;

-- Marks the reports (ids "12,15,") of the login's customers printed once more.
DROP PROCEDURE IF EXISTS PROC_UpdatePrintStatus;
DELIMITER //
CREATE PROCEDURE PROC_UpdatePrintStatus(IN ids VARCHAR(4000), IN logid VARCHAR(50))
BEGIN
    UPDATE T_ReportCenter r SET r.PrintCount = r.PrintCount + 1, r.PrintDateTime = NOW()
    WHERE FIND_IN_SET(r.Id, ids) AND lisdb.fn_LoginSeesCustomer(logid, r.Khdh);
END //
DELIMITER ;

-- The samples a login may see, filtered as asked ("1@XSD1" is the client's "any hospital"), with
-- their last step.
DROP PROCEDURE IF EXISTS proc_QueryReportTrace;
DELIMITER //
CREATE PROCEDURE proc_QueryReportTrace(IN ybid VARCHAR(30), IN beginsjrq VARCHAR(30), IN endsjrq VARCHAR(30), IN brxm VARCHAR(50), IN hospital VARCHAR(20), IN logid VARCHAR(50))
BEGIN
    SELECT r.Ybid, MAX(r.Brxm) AS Brxm, MAX(r.Brxb) AS Brxb, MAX(r.Brnl) AS Brnl, r.Khdh, MAX(h.mc) AS hospitalname,
           MIN(r.Sjrq) AS Sjrq, MAX(r.Bgrq) AS Bgrq,
           (SELECT t.TraceStep FROM T_ReportTrace t WHERE t.Ybid = r.Ybid ORDER BY t.TraceTime DESC, t.Id DESC LIMIT 1) AS TraceStep
    FROM T_ReportCenter r
    LEFT JOIN lisdb.xt_yymc_print h ON h.dh = r.Khdh
    WHERE lisdb.fn_LoginSeesCustomer(logid, r.Khdh)
      AND (IFNULL(ybid, '') = '' OR r.Ybid = ybid)
      AND (IFNULL(beginsjrq, '') = '' OR r.Sjrq >= beginsjrq)
      AND (IFNULL(endsjrq, '') = '' OR r.Sjrq <= endsjrq)
      AND (IFNULL(brxm, '') = '' OR r.Brxm LIKE CONCAT('%', brxm, '%'))
      AND (IFNULL(hospital, '') IN ('', '1@XSD1') OR r.Khdh = hospital)
    GROUP BY r.Ybid, r.Khdh
    ORDER BY Sjrq DESC;
END //
DELIMITER ;

-- The steps of one sample in time order.
DROP PROCEDURE IF EXISTS proc_GetReportTraceListByYbid;
DELIMITER //
CREATE PROCEDURE proc_GetReportTraceListByYbid(IN ybid VARCHAR(30))
BEGIN
    SELECT t.Ybid, t.TraceTime, t.TraceStep, t.Operator, t.Remark
    FROM T_ReportTrace t WHERE t.Ybid = ybid ORDER BY t.TraceTime, t.Id;
END //
DELIMITER ;
