-- What the TCT (liquid-based cytology), TS (special test, MS/MS) and microbiology report PDFs read.
-- The customer's name of a sample is that of its barcode's first six characters (xt_yymc_print).

-- LIS database (appSettings Connection).
USE lisdb;

-- TCT reports (finterid: T_ReportCenter.Sampleid): the sample, the findings, the diagnosing and
-- approving doctors' codes; report picks the layout (templet/tct, empty: 2); tplj the slide picture.
CREATE TABLE IF NOT EXISTS t_tctjbxxb (
    finterid INT NOT NULL PRIMARY KEY,
    ybid VARCHAR(30),
    report VARCHAR(2),
    brxm VARCHAR(50),
    brxb VARCHAR(10),
    brnl VARCHAR(10),
    mzh VARCHAR(30),
    lczd VARCHAR(200),
    bgbh VARCHAR(30),
    Bbmyd VARCHAR(50),
    Xbl VARCHAR(50),
    jgxb VARCHAR(50),
    hsxb VARCHAR(50),
    Xbblxzd VARCHAR(500),
    Qt VARCHAR(500),
    tplj VARCHAR(200),
    Zddoctor VARCHAR(20),
    pzr VARCHAR(20),
    cyrq DATETIME,
    bgrq DATETIME
);

-- TCT report data (ReportDA.GetTCTFourReportByID, TctReport): the report of finterid jchao, its
-- signature flags filled in by the report.
DROP PROCEDURE IF EXISTS proc_CGtctQueryDetail_Report4;
DELIMITER //
CREATE PROCEDURE proc_CGtctQueryDetail_Report4(IN jchao VARCHAR(30))
BEGIN
    SELECT t.*, h.mc AS sjdw, '' AS IsZDYSDisp, '' AS IsPZRDisp
    FROM t_tctjbxxb t LEFT JOIN xt_yymc_print h ON h.dh = LEFT(t.ybid, 6)
    WHERE t.finterid = jchao;
END //
DELIMITER ;

-- The same report for the TctVer 1 and 2 data (DefaultTctReport, SecondTctReport).
DROP PROCEDURE IF EXISTS proc_CGtctQueryDetail_Default;
CREATE PROCEDURE proc_CGtctQueryDetail_Default(IN jchao VARCHAR(30)) CALL proc_CGtctQueryDetail_Report4(jchao);
DROP PROCEDURE IF EXISTS proc_CGtctQueryDetail_Second;
CREATE PROCEDURE proc_CGtctQueryDetail_Second(IN jchao VARCHAR(30)) CALL proc_CGtctQueryDetail_Report4(jchao);

-- The special report types (id_report; image1 a picture their reports print).
CREATE TABLE IF NOT EXISTS t_bb_zd_tsreport (id VARCHAR(20) NOT NULL PRIMARY KEY, mc VARCHAR(100));
ALTER TABLE t_bb_zd_tsreport ADD COLUMN IF NOT EXISTS image1 LONGBLOB;

-- TS reports (id: T_ReportCenter.Sampleid) of a report type: the sample, the centre names of the
-- letterhead (title_1, title_2), the conclusion and the signers' codes; their results (a: number,
-- item, English name, result, hint and reference, separated by carriage returns).
CREATE TABLE IF NOT EXISTS t_tsbg (
    id INT NOT NULL PRIMARY KEY,
    id_report VARCHAR(20),
    ybid VARCHAR(30),
    brxm VARCHAR(50),
    brxb VARCHAR(10),
    brnl VARCHAR(10),
    bblx VARCHAR(50),
    title_1 VARCHAR(100),
    title_2 VARCHAR(200),
    jl VARCHAR(1000),
    jyys VARCHAR(20),
    shys VARCHAR(20),
    pzr VARCHAR(20),
    cyrq DATETIME,
    bgrq DATETIME
);
CREATE TABLE IF NOT EXISTS t_tsbg_jg (
    id INT NOT NULL,
    xh INT NOT NULL,
    a VARCHAR(1000),
    PRIMARY KEY (id, xh)
);

-- The report type of a TS report (TSReport.GetTSReportId).
DROP PROCEDURE IF EXISTS proc_GetReportID;
CREATE PROCEDURE proc_GetReportID(IN id VARCHAR(30)) SELECT b.id_report FROM t_tsbg b WHERE b.id = id;

-- The picture of a TS report's type (TSReport.GetTSReportImage).
DROP PROCEDURE IF EXISTS proc_GetTSReportImage;
CREATE PROCEDURE proc_GetTSReportImage(IN id VARCHAR(30))
    SELECT t.image1 FROM t_tsbg b JOIN t_bb_zd_tsreport t ON t.id = b.id_report WHERE b.id = id;

-- TS report data (ReportDA.GetSpecialDetail, DSMS): the reports of the ids ("12$13"), the sending
-- unit (byh) and the signature flags the report fills in; then their results.
DROP PROCEDURE IF EXISTS proc_SpecialDetail;
DELIMITER //
CREATE PROCEDURE proc_SpecialDetail(IN id VARCHAR(4000))
BEGIN
    SELECT b.*, h.mc AS byh, '' AS IsJYYSDisp, '' AS IsSHYSDisp, '' AS IsPZRDisp
    FROM t_tsbg b LEFT JOIN xt_yymc_print h ON h.dh = LEFT(b.ybid, 6)
    WHERE FIND_IN_SET(b.id, REPLACE(id, '$', ',')) ORDER BY b.id;
    SELECT j.a, j.id FROM t_tsbg_jg j WHERE FIND_IN_SET(j.id, REPLACE(id, '$', ',')) ORDER BY j.id, j.xh;
END //
DELIMITER ;

-- The same data for the second TS layout (ReportDA.GetSpecialDetail2, DSWuShui).
DROP PROCEDURE IF EXISTS proc_SpecialDetail2;
CREATE PROCEDURE proc_SpecialDetail2(IN id VARCHAR(4000)) CALL proc_SpecialDetail(id);

-- Microbiology samples (byh the barcode), their results (jglx the kind: ym, yi, ya culture; jg2 the
-- method, MIC法) and the results' drugs (zb the count, empty for none).
CREATE TABLE IF NOT EXISTS xj_ybxx (ybbh VARCHAR(20) NOT NULL PRIMARY KEY, byh VARCHAR(30));
ALTER TABLE xj_ybxx
    ADD COLUMN IF NOT EXISTS yytm VARCHAR(30),
    ADD COLUMN IF NOT EXISTS brxm VARCHAR(50),
    ADD COLUMN IF NOT EXISTS brxb VARCHAR(10),
    ADD COLUMN IF NOT EXISTS brnl VARCHAR(10),
    ADD COLUMN IF NOT EXISTS nllx VARCHAR(10),
    ADD COLUMN IF NOT EXISTS bbzl VARCHAR(50),
    ADD COLUMN IF NOT EXISTS jymdmc VARCHAR(100),
    ADD COLUMN IF NOT EXISTS khmc VARCHAR(100),
    ADD COLUMN IF NOT EXISTS khks VARCHAR(50),
    ADD COLUMN IF NOT EXISTS brbq VARCHAR(50),
    ADD COLUMN IF NOT EXISTS brch VARCHAR(20),
    ADD COLUMN IF NOT EXISTS lczd VARCHAR(200),
    ADD COLUMN IF NOT EXISTS sjys VARCHAR(50),
    ADD COLUMN IF NOT EXISTS beizhu VARCHAR(200),
    ADD COLUMN IF NOT EXISTS cjtime DATETIME,
    ADD COLUMN IF NOT EXISTS cyrq DATETIME,
    ADD COLUMN IF NOT EXISTS cdrq DATETIME,
    ADD COLUMN IF NOT EXISTS bgrq DATETIME,
    ADD COLUMN IF NOT EXISTS fstime DATETIME,
    ADD COLUMN IF NOT EXISTS jyys VARCHAR(20),
    ADD COLUMN IF NOT EXISTS shys VARCHAR(20),
    ADD COLUMN IF NOT EXISTS pzr VARCHAR(20),
    ADD COLUMN IF NOT EXISTS jy VARCHAR(200),
    ADD COLUMN IF NOT EXISTS zs VARCHAR(200),
    ADD COLUMN IF NOT EXISTS bgbh VARCHAR(30),
    ADD COLUMN IF NOT EXISTS ybzt VARCHAR(5);
CREATE TABLE IF NOT EXISTS xj_xmcdz (ybbh VARCHAR(20) NOT NULL, xmdh VARCHAR(20) NOT NULL, PRIMARY KEY (ybbh, xmdh));
ALTER TABLE xj_xmcdz
    ADD COLUMN IF NOT EXISTS xmbh INT,
    ADD COLUMN IF NOT EXISTS lxxh INT,
    ADD COLUMN IF NOT EXISTS xmmc VARCHAR(100),
    ADD COLUMN IF NOT EXISTS jg VARCHAR(100),
    ADD COLUMN IF NOT EXISTS jg2 VARCHAR(10),
    ADD COLUMN IF NOT EXISTS dw VARCHAR(20),
    ADD COLUMN IF NOT EXISTS ckz VARCHAR(100),
    ADD COLUMN IF NOT EXISTS jglx VARCHAR(10);
CREATE TABLE IF NOT EXISTS xj_xmcdz_detail (ybbh VARCHAR(20) NOT NULL, xmbh INT NOT NULL, xh INT NOT NULL, PRIMARY KEY (ybbh, xmbh, xh));
ALTER TABLE xj_xmcdz_detail
    ADD COLUMN IF NOT EXISTS ywmc VARCHAR(100),
    ADD COLUMN IF NOT EXISTS jg VARCHAR(100),
    ADD COLUMN IF NOT EXISTS mic VARCHAR(50),
    ADD COLUMN IF NOT EXISTS zb VARCHAR(50);

-- Microbiology report data (ReportDA.MicroorganismDetail, WswReport.GetMicroReport): the samples of
-- the numbers ("X1$X2$") with the signature flags the report fills in, their results with the
-- titles it fills in, then the results' drugs.
DROP PROCEDURE IF EXISTS proc_XJDetailQuery;
DELIMITER //
CREATE PROCEDURE proc_XJDetailQuery(IN ybbh VARCHAR(4000))
BEGIN
    SELECT x.*, '' AS IsJYYSDisp, '' AS IsSHYSDisp, '' AS IsPZRDisp
    FROM xj_ybxx x WHERE FIND_IN_SET(x.ybbh, REPLACE(ybbh, '$', ',')) ORDER BY x.ybbh;
    SELECT a.*, '' AS CultureTitle, '' AS CountTitle
    FROM xj_xmcdz a WHERE FIND_IN_SET(a.ybbh, REPLACE(ybbh, '$', ',')) ORDER BY a.ybbh, a.lxxh, a.xmbh;
    SELECT d.* FROM xj_xmcdz_detail d WHERE FIND_IN_SET(d.ybbh, REPLACE(ybbh, '$', ',')) ORDER BY d.ybbh, d.xmbh, d.xh;
END //
DELIMITER ;

-- Microbiology report data of CroWswReport (CroReportDAL.GeXJDetailQuerybyelwin): the sample of
-- number ybbh, its results (ybjg the item, jg1 the result, jg2 the method), then its drugs (ybjg the
-- drug, jg1 the MIC, jg2 the sensitivity) under their result's lxxh. type is not used.
DROP PROCEDURE IF EXISTS xt_XJDetailQuerybyelwin;
DELIMITER //
CREATE PROCEDURE xt_XJDetailQuerybyelwin(IN ybbh VARCHAR(20), IN type VARCHAR(10))
BEGIN
    SELECT x.* FROM xj_ybxx x WHERE x.ybbh = ybbh;
    SELECT a.jglx, a.lxxh, a.xmmc AS ybjg, a.jg AS jg1, a.jg2 FROM xj_xmcdz a WHERE a.ybbh = ybbh ORDER BY a.lxxh, a.xmbh;
    SELECT a.lxxh, d.ywmc AS ybjg, d.mic AS jg1, d.jg AS jg2
    FROM xj_xmcdz_detail d JOIN xj_xmcdz a ON a.ybbh = d.ybbh AND a.xmbh = d.xmbh
    WHERE d.ybbh = ybbh ORDER BY a.lxxh, d.xh;
END //
DELIMITER ;

-- Report-centre database (appSettings centerConnection and sqlCon).
USE braviliareportserver;

-- The layouts of the TCT and TS reports of the report configuration (T_ReportCate, 60_report_routing.sql).
INSERT INTO T_ReportCate (ReportName, BraviliaArea, TeportRepx)
SELECT n.ReportName, '杭州', n.TeportRepx FROM (SELECT 'tct' AS ReportName, 'rptTctReport.repx' AS TeportRepx UNION ALL SELECT 'ts', 'rptTSReport.repx') n
WHERE NOT EXISTS (SELECT 1 FROM T_ReportCate c WHERE c.ReportName = n.ReportName AND c.BraviliaArea = '杭州');
