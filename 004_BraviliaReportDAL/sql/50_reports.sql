-- What the routine (clinical) report PDFs read: the sample, its results and their notes, signatures,
-- the customer's report settings, and the report look-ups of the PDF web methods. Report keys come
-- as '$'-terminated lists of instrument (yqdh), test date (cdrq) and sample number (ybbh), the n-th
-- of each list making one report.

-- LIS database (appSettings Connection).
USE lisdb;

-- A customer's report settings: stt, the centre letterhead's names (1 centre then customer, 2
-- customer then centre, else the centre's Chinese and English names); title, 'True' when the
-- reports show the sending unit; jcdw, '1' when the customer letterhead names the centre as the
-- testing unit; qianming, the signatures on the customer letterhead (1 all, 2 tester and checker,
-- 3 tester, 4 tester and approver, 5 checker and approver, 6 checker, 7 approver).
ALTER TABLE xt_yymc_print
    ADD COLUMN IF NOT EXISTS stt VARCHAR(2),
    ADD COLUMN IF NOT EXISTS title VARCHAR(10),
    ADD COLUMN IF NOT EXISTS jcdw VARCHAR(2),
    ADD COLUMN IF NOT EXISTS qianming VARCHAR(2);

-- Samples: the patient and sample of a report. ybid is the barcode (customer code and number);
-- jyys, shys and pzr are the codes of the tester, checker and approver; jyjs is the explanation.
CREATE TABLE IF NOT EXISTS lis_ybxx (
    yqdh VARCHAR(20) NOT NULL,
    cdrq DATETIME NOT NULL,
    ybbh VARCHAR(20) NOT NULL,
    ybid VARCHAR(30),
    yytm VARCHAR(30),
    brxm VARCHAR(50),
    brxb VARCHAR(10),
    brnl VARCHAR(10),
    nllx VARCHAR(10),
    brbq VARCHAR(50),
    brch VARCHAR(20),
    bblx VARCHAR(50),
    brxz VARCHAR(50),
    sjys VARCHAR(50),
    cjtime DATETIME,
    cyrq DATETIME,
    bgrq DATETIME,
    jyys VARCHAR(20),
    shys VARCHAR(20),
    pzr VARCHAR(20),
    brphone VARCHAR(30),
    beizhu VARCHAR(200),
    jyjs VARCHAR(1000),
    PRIMARY KEY (yqdh, cdrq, ybbh)
);

-- Notes printed under the results of an item.
CREATE TABLE IF NOT EXISTS xt_xmlcyy (
    yqdh VARCHAR(20) NOT NULL,
    xmdh VARCHAR(20) NOT NULL,
    zysx VARCHAR(1000),
    PRIMARY KEY (yqdh, xmdh)
);

-- The points of a sample's line chart (折线图).
CREATE TABLE IF NOT EXISTS lis_zxt (
    yqdh VARCHAR(20) NOT NULL,
    cdrq DATETIME NOT NULL,
    ybbh VARCHAR(20) NOT NULL,
    xh INT NOT NULL,
    x VARCHAR(20),
    y DECIMAL(12, 4),
    PRIMARY KEY (yqdh, cdrq, ybbh, xh)
);

-- Signature images by user code; a report writes the missing signature files from them.
CREATE TABLE IF NOT EXISTS xt_user_dzqm (
    username VARCHAR(20) NOT NULL PRIMARY KEY,
    dzqm LONGBLOB
);

-- The report keys of the lists as temporary table tmp_ReportKeys, in list order.
DROP PROCEDURE IF EXISTS rpt_ReportKeys;
DELIMITER //
CREATE PROCEDURE rpt_ReportKeys(IN yqdh VARCHAR(4000), IN cdrq VARCHAR(4000), IN ybbh VARCHAR(4000))
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmp_ReportKeys;
    CREATE TEMPORARY TABLE tmp_ReportKeys AS
    WITH RECURSIVE n (i) AS (SELECT 1 UNION ALL SELECT n.i + 1 FROM n WHERE n.i < CHAR_LENGTH(yqdh) - CHAR_LENGTH(REPLACE(yqdh, '$', '')))
    SELECT n.i AS ord,
           SUBSTRING_INDEX(SUBSTRING_INDEX(yqdh, '$', n.i), '$', -1) AS yqdh,
           CAST(SUBSTRING_INDEX(SUBSTRING_INDEX(cdrq, '$', n.i), '$', -1) AS DATETIME) AS cdrq,
           SUBSTRING_INDEX(SUBSTRING_INDEX(ybbh, '$', n.i), '$', -1) AS ybbh
    FROM n WHERE n.i <= CHAR_LENGTH(yqdh) - CHAR_LENGTH(REPLACE(yqdh, '$', ''));
END //
DELIMITER ;

-- The data of a routine report: the samples (with Mergeflag 1 one row per barcode, else one per
-- report; the sending unit and the signature flags the report fills in), then their results in
-- report and item order, high/low as arrows. cdrq comes as text, as the report passes it back as a
-- parameter. The report data's other tables (lis_xmcdz_INS, lis_tbz, lis_ycb, lis_zxt) are not
-- returned and stay empty.
DROP PROCEDURE IF EXISTS proc_YBDetailPrintMerge_dbdy_new;
DELIMITER //
CREATE PROCEDURE proc_YBDetailPrintMerge_dbdy_new(IN yqdh VARCHAR(4000), IN cdrq VARCHAR(4000), IN ybbh VARCHAR(4000), IN Mergeflag VARCHAR(2))
BEGIN
    CALL rpt_ReportKeys(yqdh, cdrq, ybbh);
    SELECT s.yqdh, DATE_FORMAT(s.cdrq, '%Y-%m-%d %H:%i:%s') AS cdrq, s.ybbh, s.ybid, s.yytm, s.brxm, s.brxb, s.brnl, s.nllx, s.brbq, s.brch, s.bblx, s.brxz,
           s.sjys, s.cjtime, s.cyrq, s.bgrq, s.jyys, s.shys, s.pzr, s.brphone, s.beizhu, s.khmc AS byh,
           '0' AS IsJYYSDisp, '0' AS IsSHYSDisp, '0' AS IsPZRDisp
    FROM (SELECT y.*, h.mc AS khmc, k.ord, ROW_NUMBER() OVER (PARTITION BY y.ybid ORDER BY k.ord) AS n
          FROM tmp_ReportKeys k
          JOIN lis_ybxx y ON y.yqdh = k.yqdh AND y.cdrq = k.cdrq AND y.ybbh = k.ybbh
          LEFT JOIN xt_yymc_print h ON h.dh = LEFT(y.ybid, 6)) s
    WHERE IFNULL(Mergeflag, '') <> '1' OR s.n = 1
    ORDER BY s.ord;
    SELECT a.yqdh, DATE_FORMAT(a.cdrq, '%Y-%m-%d %H:%i:%s') AS cdrq, a.ybbh, a.xmdh, a.xmbh, b.xmmc, b.ywmc, a.xmcdz,
           CASE WHEN a.gdbj IN ('g', 'bg') THEN '↑' WHEN a.gdbj IN ('d', 'bd') THEN '↓' WHEN a.gdbj = 'z' THEN '' ELSE a.gdbj END AS gdbj,
           a.ckz, a.dw, b.syff, a.jspd
    FROM tmp_ReportKeys k
    JOIN lis_xmcdz a ON a.yqdh = k.yqdh AND a.cdrq = k.cdrq AND a.ybbh = k.ybbh
    LEFT JOIN xt_xmb b ON b.yqdh = a.yqdh AND b.xmdh = a.xmdh
    ORDER BY k.ord, a.xmbh;
    DROP TEMPORARY TABLE tmp_ReportKeys;
END //
DELIMITER ;

-- The number of results of a report.
DROP PROCEDURE IF EXISTS proc_JustXmCount;
DELIMITER //
CREATE PROCEDURE proc_JustXmCount(IN yqdh VARCHAR(20), IN cdrq VARCHAR(30), IN ybbh VARCHAR(20))
BEGIN
    SELECT COUNT(*) AS xmcount FROM lis_xmcdz a WHERE a.yqdh = yqdh AND a.cdrq = cdrq AND a.ybbh = ybbh;
END //
DELIMITER ;

-- The line chart points of the reports; a report with some prints its chart.
DROP PROCEDURE IF EXISTS proc_IsZXT;
DELIMITER //
CREATE PROCEDURE proc_IsZXT(IN yqdh VARCHAR(4000), IN cdrq VARCHAR(4000), IN ybbh VARCHAR(4000))
BEGIN
    CALL rpt_ReportKeys(yqdh, cdrq, ybbh);
    SELECT z.yqdh, z.cdrq, z.ybbh, z.xh, z.x, z.y
    FROM tmp_ReportKeys k JOIN lis_zxt z ON z.yqdh = k.yqdh AND z.cdrq = k.cdrq AND z.ybbh = k.ybbh
    ORDER BY k.ord, z.xh;
    DROP TEMPORARY TABLE tmp_ReportKeys;
END //
DELIMITER ;

-- The protein electrophoresis (蛋白电泳) reports among the reports.
DROP PROCEDURE IF EXISTS proc_IsXHDB;
DELIMITER //
CREATE PROCEDURE proc_IsXHDB(IN yqdh VARCHAR(4000), IN cdrq VARCHAR(4000), IN ybbh VARCHAR(4000))
BEGIN
    CALL rpt_ReportKeys(yqdh, cdrq, ybbh);
    SELECT r.Id
    FROM tmp_ReportKeys k
    JOIN braviliareportserver.T_ReportCenter r ON r.Yqdh = k.yqdh AND r.Cdrq = k.cdrq AND r.Ybbh = k.ybbh
    WHERE r.Bglx IN ('XQDBDY', 'DBDY') OR r.Yqdh = '蛋白电泳';
    DROP TEMPORARY TABLE tmp_ReportKeys;
END //
DELIMITER ;

-- The signatures a customer's letterhead shows (qianming, see xt_yymc_print).
DROP PROCEDURE IF EXISTS proc_ISxsqm;
DELIMITER //
CREATE PROCEDURE proc_ISxsqm(IN code VARCHAR(20))
BEGIN
    SELECT h.qianming FROM xt_yymc_print h WHERE h.dh = code AND IFNULL(h.qianming, '') <> '';
END //
DELIMITER ;

-- Report-centre database (appSettings centerConnection).
USE braviliareportserver;

-- The finished, delayed and returned reports (status s, p, y or t) of the ids ("12,15"), in the order of the ids.
DROP PROCEDURE IF EXISTS proc_GetReportInfoByIds;
DELIMITER //
CREATE PROCEDURE proc_GetReportInfoByIds(IN ids VARCHAR(4000))
BEGIN
    SELECT r.Id, r.Ybid, r.Khdh, r.Brxm, r.Yqdh, r.Cdrq, r.Ybbh, r.PageType, r.Bglx, r.ReportType, r.PDFFileType, r.Source,
        r.Ybzt, r.Sampleid, r.ReportmodelType, r.Bgrq, r.Bh, r.ReportSummary
    FROM T_ReportCenter r
    WHERE FIND_IN_SET(r.Id, ids) AND r.Ybzt IN ('s', 'p', 'y', 't')
    ORDER BY FIND_IN_SET(r.Id, ids);
END //
DELIMITER ;

-- The reports of the ids, by barcode; with mergePrint 1 only those a merged print takes (routine
-- reports not printed from a PDF file).
DROP PROCEDURE IF EXISTS proc_GetReportInfoByIdsGetAll;
DELIMITER //
CREATE PROCEDURE proc_GetReportInfoByIdsGetAll(IN ids VARCHAR(4000), IN mergePrint INT)
BEGIN
    SELECT r.Id, r.Ybid, r.Khdh, r.Brxm, r.Yqdh, r.Cdrq, r.Ybbh, r.PageType, r.Bglx, r.ReportType, r.PDFFileType, r.Source,
        r.Ybzt, r.Sampleid, r.ReportmodelType, r.Bgrq, r.Bh, r.ReportSummary
    FROM T_ReportCenter r
    WHERE FIND_IN_SET(r.Id, ids)
      AND (IFNULL(mergePrint, 0) <> 1 OR (r.ReportType = '常规报告' AND IFNULL(r.PDFFileType, '') <> '1'))
    ORDER BY r.Ybid, r.Id;
END //
DELIMITER ;

-- The reports of the ids that are not finished yet (status other than s or p).
DROP PROCEDURE IF EXISTS proc_JudgeAllIsFinish;
DELIMITER //
CREATE PROCEDURE proc_JudgeAllIsFinish(IN ids VARCHAR(4000))
BEGIN
    SELECT r.Id, r.Ybid, r.Brxm, r.Ybzt
    FROM T_ReportCenter r
    WHERE FIND_IN_SET(r.Id, ids) AND IFNULL(r.Ybzt, '') NOT IN ('s', 'p');
END //
DELIMITER ;
