-- The LIS query lists of the business layer (ReportWebBiz, its IReport strategies and Excel export):
-- clinical and HPV samples, microbiology, pathology, cytology, TCT, special and other lists. A sample
-- belongs to the customer whose code opens its barcode (6 characters). An empty filter passes all;
-- the hospital filters take a comma list of customer codes; an end date given as a day covers that
-- whole day. A sample counts as printed when a report of it in the report centre was printed.

-- LIS database (appSettings Connection).
USE lisdb;

-- Sample columns the lists filter on and the special-product report reads.
ALTER TABLE lis_ybxx
    ADD COLUMN IF NOT EXISTS ybzt VARCHAR(5),
    ADD COLUMN IF NOT EXISTS byh VARCHAR(100),
    ADD COLUMN IF NOT EXISTS lczd VARCHAR(200),
    ADD COLUMN IF NOT EXISTS khks VARCHAR(50),
    ADD COLUMN IF NOT EXISTS bbzl VARCHAR(20),
    ADD COLUMN IF NOT EXISTS brkb VARCHAR(20),
    ADD COLUMN IF NOT EXISTS brxm2 VARCHAR(50),
    ADD COLUMN IF NOT EXISTS Yhzt VARCHAR(5),
    ADD COLUMN IF NOT EXISTS bgbh VARCHAR(30),
    ADD COLUMN IF NOT EXISTS braddress VARCHAR(200),
    ADD COLUMN IF NOT EXISTS sfzid VARCHAR(30),
    ADD COLUMN IF NOT EXISTS CertificatesType VARCHAR(20),
    ADD COLUMN IF NOT EXISTS Nationality VARCHAR(50),
    ADD COLUMN IF NOT EXISTS csrq DATETIME;

-- Result and item columns of the special-product report: item group, method, marks (★ ismr, ◎
-- iswt), basis, requirement and item kind (kinds 2 and 4 are not printed).
ALTER TABLE lis_xmcdz
    ADD COLUMN IF NOT EXISTS zhdh VARCHAR(20),
    ADD COLUMN IF NOT EXISTS testmethod VARCHAR(100);
ALTER TABLE xt_xmb
    ADD COLUMN IF NOT EXISTS iscnal VARCHAR(2),
    ADD COLUMN IF NOT EXISTS ismr VARCHAR(2),
    ADD COLUMN IF NOT EXISTS iswt VARCHAR(2),
    ADD COLUMN IF NOT EXISTS ffyj VARCHAR(200),
    ADD COLUMN IF NOT EXISTS xsyq VARCHAR(200),
    ADD COLUMN IF NOT EXISTS xmlx VARCHAR(2);
-- bgtd: the report header some customers print as the sending unit; ywy: their business owner.
ALTER TABLE xt_yymc_print
    ADD COLUMN IF NOT EXISTS bgtd VARCHAR(100),
    ADD COLUMN IF NOT EXISTS ywy VARCHAR(20);

-- Sample kinds, instruments (their approver), patient categories and item groups.
CREATE TABLE IF NOT EXISTS xt_bbzl (dh VARCHAR(20) NOT NULL PRIMARY KEY, mc VARCHAR(50));
CREATE TABLE IF NOT EXISTS xt_yqb (yqdh VARCHAR(20) NOT NULL PRIMARY KEY, yqmc VARCHAR(50), pzr VARCHAR(20));
CREATE TABLE IF NOT EXISTS xt_brkb (dh VARCHAR(20) NOT NULL PRIMARY KEY, mc VARCHAR(50));
CREATE TABLE IF NOT EXISTS xt_xmzh (
    yqdh VARCHAR(20) NOT NULL,
    zhdh VARCHAR(20) NOT NULL,
    xmdh VARCHAR(20) NOT NULL,
    PRIMARY KEY (yqdh, zhdh, xmdh)
);

-- Whether d lies in the range b..e (either end may be empty).
DROP FUNCTION IF EXISTS fn_InRange;
CREATE FUNCTION fn_InRange(d DATETIME, b VARCHAR(30), e VARCHAR(30)) RETURNS TINYINT DETERMINISTIC
RETURN (CASE WHEN IFNULL(b, '') = '' THEN 1 ELSE d >= b END)
    AND (CASE WHEN IFNULL(e, '') = '' THEN 1 WHEN LENGTH(e) <= 10 THEN d < DATE_ADD(e, INTERVAL 1 DAY) ELSE d <= e END);

-- Whether a sample passes the filters every list shares (a NULL login: not filtered by login).
DROP FUNCTION IF EXISTS fn_ListMatch;
CREATE FUNCTION fn_ListMatch(logid VARCHAR(50), khdhs VARCHAR(4000), busiuser VARCHAR(20), txm VARCHAR(30), barcode VARCHAR(30),
    brxm VARCHAR(50), name VARCHAR(50), ks VARCHAR(50), dept VARCHAR(50), brch VARCHAR(20), bed VARCHAR(20),
    lczd VARCHAR(200), diag VARCHAR(200)) RETURNS TINYINT READS SQL DATA
RETURN (logid IS NULL OR fn_LoginSeesCustomer(logid, LEFT(barcode, 6)))
    AND (IFNULL(khdhs, '') = '' OR FIND_IN_SET(LEFT(barcode, 6), khdhs))
    AND (IFNULL(busiuser, '') = '' OR EXISTS (SELECT 1 FROM xt_yymc_print h WHERE h.dh = LEFT(barcode, 6) AND h.ywy = busiuser))
    AND (IFNULL(txm, '') = '' OR barcode = txm)
    AND (IFNULL(brxm, '') = '' OR name LIKE CONCAT('%', brxm, '%'))
    AND (IFNULL(ks, '') = '' OR dept = ks)
    AND (IFNULL(brch, '') = '' OR bed = brch)
    AND (IFNULL(lczd, '') = '' OR diag LIKE CONCAT('%', lczd, '%'));

-- Whether a sample's status passes the status filter; 'f' (the query's default) is finished: s or p.
DROP FUNCTION IF EXISTS fn_StatusMatch;
CREATE FUNCTION fn_StatusMatch(status VARCHAR(5), ybzt VARCHAR(5)) RETURNS TINYINT DETERMINISTIC
RETURN IFNULL(ybzt, '') = '' OR status = ybzt OR (ybzt = 'f' AND status IN ('s', 'p'));

-- The end of every list (tmp_List, rn its order): the rows, then their number (total), then the
-- number printed (printtotal).
DROP PROCEDURE IF EXISTS rpt_ListEnd;
DELIMITER //
CREATE PROCEDURE rpt_ListEnd()
BEGIN
    SELECT * FROM tmp_List ORDER BY rn;
    SELECT COUNT(*) AS total FROM tmp_List;
    SELECT COUNT(*) AS printtotal FROM tmp_List WHERE isprint;
    DROP TEMPORARY TABLE tmp_List;
END //
DELIMITER ;

-- The clinical samples that pass the filters, newest test date first, as tmp_List; hpv 1 keeps the
-- samples with an HPV item. proc_YBQuery and the lists below.
DROP PROCEDURE IF EXISTS rpt_LisSamples;
DELIMITER //
CREATE PROCEDURE rpt_LisSamples(IN BeginCyrq VARCHAR(30), IN EndCyrq VARCHAR(30), IN Begincdrq VARCHAR(30), IN Endcdrq VARCHAR(30),
    IN Hospitaldhs VARCHAR(4000), IN BusiUser VARCHAR(20), IN Txm VARCHAR(30), IN brxm VARCHAR(50), IN bqh VARCHAR(50), IN Ks VARCHAR(50), IN brch VARCHAR(20),
    IN Lczd VARCHAR(200), IN Ybzt VARCHAR(5), IN Memo VARCHAR(200), IN Logid VARCHAR(50), IN sjys VARCHAR(50), IN hpv TINYINT)
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmp_List;
    CREATE TEMPORARY TABLE tmp_List AS
    SELECT ROW_NUMBER() OVER (ORDER BY y.cdrq DESC, y.yqdh, y.ybbh) AS rn,
           y.yqdh, y.cdrq, y.ybbh, y.ybid, y.yytm, y.brxm, y.brxb, y.brnl, y.nllx, LEFT(y.ybid, 6) AS khdh, h.mc AS hospitalname,
           y.khks, y.brbq, y.brch, y.bblx, y.sjys, y.lczd, y.beizhu, y.cyrq, y.bgrq, y.ybzt,
           EXISTS (SELECT 1 FROM braviliareportserver.T_ReportCenter r
                   WHERE r.Yqdh = y.yqdh AND r.Cdrq = y.cdrq AND r.Ybbh = y.ybbh AND r.PrintCount > 0) AS isprint
    FROM lis_ybxx y
    LEFT JOIN xt_yymc_print h ON h.dh = LEFT(y.ybid, 6)
    WHERE fn_InRange(y.cyrq, BeginCyrq, EndCyrq) AND fn_InRange(y.cdrq, Begincdrq, Endcdrq)
      AND fn_ListMatch(Logid, Hospitaldhs, BusiUser, Txm, y.ybid, brxm, y.brxm, Ks, y.khks, brch, y.brch, Lczd, y.lczd)
      AND fn_StatusMatch(y.ybzt, Ybzt)
      AND (IFNULL(bqh, '') = '' OR y.brbq = bqh) AND (IFNULL(sjys, '') = '' OR y.sjys = sjys)
      AND (IFNULL(Memo, '') = '' OR y.beizhu LIKE CONCAT('%', Memo, '%'))
      AND (IFNULL(hpv, 0) = 0 OR EXISTS (SELECT 1 FROM lis_xmcdz a JOIN xt_xmb b ON b.yqdh = a.yqdh AND b.xmdh = a.xmdh
                                         WHERE a.yqdh = y.yqdh AND a.cdrq = y.cdrq AND a.ybbh = y.ybbh AND b.ywmc LIKE 'HPV%'));
END //
DELIMITER ;

-- The results of the samples of tmp_List, one row per result with its sample (the Excel export and
-- the HPV data query).
DROP PROCEDURE IF EXISTS rpt_ListResults;
DELIMITER //
CREATE PROCEDURE rpt_ListResults()
BEGIN
    SELECT t.ybid, t.brxm, t.brxb, t.brnl, t.khdh, t.hospitalname, t.khks, t.brch, t.sjys, t.lczd, t.cyrq, t.cdrq, t.bgrq, t.ybzt,
           a.yqdh, a.ybbh, a.xmdh, b.ywmc, b.xmmc, a.xmcdz, a.gdbj, a.ckz, a.dw
    FROM tmp_List t
    JOIN lis_xmcdz a ON a.yqdh = t.yqdh AND a.cdrq = t.cdrq AND a.ybbh = t.ybbh
    LEFT JOIN xt_xmb b ON b.yqdh = a.yqdh AND b.xmdh = a.xmdh
    ORDER BY t.rn, a.xmbh;
    DROP TEMPORARY TABLE tmp_List;
END //
DELIMITER ;

-- ReportDA.ClinicalList (ReportWebBiz.ClinicalList): the clinical samples (ybxz and type are not kept
-- by the LIS).
DROP PROCEDURE IF EXISTS proc_YBQuery;
DELIMITER //
CREATE PROCEDURE proc_YBQuery(IN BeginCyrq VARCHAR(30), IN EndCyrq VARCHAR(30), IN Begincdrq VARCHAR(30), IN Endcdrq VARCHAR(30),
    IN Hospitaldhs VARCHAR(4000), IN Txm VARCHAR(30), IN BusiUser VARCHAR(50), IN brxm VARCHAR(50), IN bqh VARCHAR(50), IN Ks VARCHAR(50),
    IN brch VARCHAR(20), IN ybxz VARCHAR(50), IN Lczd VARCHAR(200), IN Ybzt VARCHAR(5), IN Memo VARCHAR(200), IN Logid VARCHAR(50),
    IN sjys VARCHAR(50), IN type VARCHAR(5))
BEGIN
    CALL rpt_LisSamples(BeginCyrq, EndCyrq, Begincdrq, Endcdrq, Hospitaldhs, BusiUser, Txm, brxm, bqh, Ks, brch, Lczd, Ybzt, Memo, Logid, sjys, 0);
    CALL rpt_ListEnd();
END //
DELIMITER ;

-- ReportDA.HPV32List (ReportWebBiz.HPV32List): the clinical samples with an HPV item.
DROP PROCEDURE IF EXISTS proc_Hpv32Query;
DELIMITER //
CREATE PROCEDURE proc_Hpv32Query(IN BeginCyrq VARCHAR(30), IN EndCyrq VARCHAR(30), IN Begincdrq VARCHAR(30), IN Endcdrq VARCHAR(30),
    IN Hospitaldhs VARCHAR(4000), IN Txm VARCHAR(30), IN BusiUser VARCHAR(50), IN brxm VARCHAR(50), IN bqh VARCHAR(50), IN Ks VARCHAR(50),
    IN brch VARCHAR(20), IN ybxz VARCHAR(50), IN Lczd VARCHAR(200), IN Ybzt VARCHAR(5), IN Memo VARCHAR(200), IN Logid VARCHAR(50),
    IN sjys VARCHAR(50), IN type VARCHAR(5))
BEGIN
    CALL rpt_LisSamples(BeginCyrq, EndCyrq, Begincdrq, Endcdrq, Hospitaldhs, BusiUser, Txm, brxm, bqh, Ks, brch, Lczd, Ybzt, Memo, Logid, sjys, 1);
    CALL rpt_ListEnd();
END //
DELIMITER ;

-- ReportDA.ClinicalAll (ReportWebBiz.ClinicalAll): the listed samples and their results, for printing
-- them all (lis_xmcdz_INS stays empty).
DROP PROCEDURE IF EXISTS proc_YBQuery_printAll;
DELIMITER //
CREATE PROCEDURE proc_YBQuery_printAll(IN BeginCyrq VARCHAR(30), IN EndCyrq VARCHAR(30), IN Begincdrq VARCHAR(30), IN Endcdrq VARCHAR(30),
    IN Hospitaldhs VARCHAR(4000), IN Txm VARCHAR(30), IN BusiUser VARCHAR(50), IN brxm VARCHAR(50), IN bqh VARCHAR(50), IN Ks VARCHAR(50),
    IN brch VARCHAR(20), IN ybxz VARCHAR(50), IN Lczd VARCHAR(200), IN Ybzt VARCHAR(5), IN Memo VARCHAR(200), IN Logid VARCHAR(50),
    IN sjys VARCHAR(50), IN type VARCHAR(5))
BEGIN
    CALL rpt_LisSamples(BeginCyrq, EndCyrq, Begincdrq, Endcdrq, Hospitaldhs, BusiUser, Txm, brxm, bqh, Ks, brch, Lczd, Ybzt, Memo, Logid, sjys, 0);
    SELECT y.*, t.hospitalname FROM tmp_List t JOIN lis_ybxx y ON y.yqdh = t.yqdh AND y.cdrq = t.cdrq AND y.ybbh = t.ybbh ORDER BY t.rn;
    SELECT a.yqdh, a.cdrq, a.ybbh, a.xmdh, a.xmbh, b.xmmc, b.ywmc, a.xmcdz, a.gdbj, a.ckz, a.dw
    FROM tmp_List t
    JOIN lis_xmcdz a ON a.yqdh = t.yqdh AND a.cdrq = t.cdrq AND a.ybbh = t.ybbh
    LEFT JOIN xt_xmb b ON b.yqdh = a.yqdh AND b.xmdh = a.xmdh
    ORDER BY t.rn, a.xmbh;
    DROP TEMPORARY TABLE tmp_List;
END //
DELIMITER ;

-- ReportDA.ClinicalListExecl (ReportWebBiz.ClinicalListExecl): the listed samples' results for Excel.
DROP PROCEDURE IF EXISTS proc_YBQueryexecl_old;
DELIMITER //
CREATE PROCEDURE proc_YBQueryexecl_old(IN BeginCyrq VARCHAR(30), IN EndCyrq VARCHAR(30), IN Begincdrq VARCHAR(30), IN Endcdrq VARCHAR(30),
    IN Hospitaldhs VARCHAR(4000), IN Txm VARCHAR(30), IN BusiUser VARCHAR(50), IN brxm VARCHAR(50), IN bqh VARCHAR(50), IN Ks VARCHAR(50),
    IN brch VARCHAR(20), IN ybxz VARCHAR(50), IN Lczd VARCHAR(200), IN Ybzt VARCHAR(5), IN Memo VARCHAR(200), IN Logid VARCHAR(50),
    IN sjys VARCHAR(50))
BEGIN
    CALL rpt_LisSamples(BeginCyrq, EndCyrq, Begincdrq, Endcdrq, Hospitaldhs, BusiUser, Txm, brxm, bqh, Ks, brch, Lczd, Ybzt, Memo, Logid, sjys, 0);
    CALL rpt_ListResults();
END //
DELIMITER ;

-- ReportDA.DataQuery (ReportWebBiz.DataQuery): the results of the HPV samples.
DROP PROCEDURE IF EXISTS proc_DataQuery;
DELIMITER //
CREATE PROCEDURE proc_DataQuery(IN BeginCyrq VARCHAR(30), IN EndCyrq VARCHAR(30), IN Begincdrq VARCHAR(30), IN Endcdrq VARCHAR(30),
    IN Hospitaldhs VARCHAR(4000), IN Txm VARCHAR(30), IN brxm VARCHAR(50), IN Sjys VARCHAR(50), IN Logid VARCHAR(50), IN Ybzt VARCHAR(5))
BEGIN
    CALL rpt_LisSamples(BeginCyrq, EndCyrq, Begincdrq, Endcdrq, Hospitaldhs, NULL, Txm, brxm, NULL, NULL, NULL, NULL, Ybzt, NULL, Logid, Sjys, 1);
    CALL rpt_ListResults();
END //
DELIMITER ;

-- ReportDA.GetGJJCReport: the clinical samples with a report of type bglx.
DROP PROCEDURE IF EXISTS proc_GJJC;
DELIMITER //
CREATE PROCEDURE proc_GJJC(IN BeginCyrq VARCHAR(30), IN EndCyrq VARCHAR(30), IN Hospitaldhs VARCHAR(4000), IN Txm VARCHAR(30),
    IN brxm VARCHAR(50), IN Ks VARCHAR(50), IN brch VARCHAR(20), IN Lczd VARCHAR(200), IN bglx VARCHAR(20), IN Logid VARCHAR(50))
BEGIN
    CALL rpt_LisSamples(BeginCyrq, EndCyrq, NULL, NULL, Hospitaldhs, NULL, Txm, brxm, NULL, Ks, brch, Lczd, NULL, NULL, Logid, NULL, 0);
    SELECT t.* FROM tmp_List t
    WHERE EXISTS (SELECT 1 FROM braviliareportserver.T_ReportCenter r WHERE r.Yqdh = t.yqdh AND r.Cdrq = t.cdrq AND r.Ybbh = t.ybbh AND r.Bglx = bglx)
    ORDER BY t.rn;
    DROP TEMPORARY TABLE tmp_List;
END //
DELIMITER ;

-- ReportDA.GetGJJCRpt: the sample and results of one report, as the routine report has them.
DROP PROCEDURE IF EXISTS proc_GJJCPrint;
CREATE PROCEDURE proc_GJJCPrint(IN yqdh VARCHAR(20), IN cdrq VARCHAR(30), IN ybbh VARCHAR(20))
CALL proc_YBDetailPrintMerge_dbdy_new(CONCAT(yqdh, '$'), CONCAT(cdrq, '$'), CONCAT(ybbh, '$'), '0');

-- ReportDA.ClinicalDetail and GetProjectList: the results of one sample, in item order.
DROP PROCEDURE IF EXISTS proc_YBDetailQuery;
DELIMITER //
CREATE PROCEDURE proc_YBDetailQuery(IN yqdh VARCHAR(20), IN cdrq VARCHAR(30), IN ybbh VARCHAR(20))
BEGIN
    SELECT a.yqdh, a.cdrq, a.ybbh, a.xmdh, b.ywmc, b.xmmc, a.xmcdz,
           CASE WHEN a.gdbj IN ('g', 'bg') THEN '↑' WHEN a.gdbj IN ('d', 'bd') THEN '↓' WHEN a.gdbj = 'z' THEN '' ELSE a.gdbj END AS gdbj,
           a.ckz, a.dw, b.issz, a.jspd, b.syff, b.sjpp
    FROM lis_xmcdz a
    LEFT JOIN xt_xmb b ON b.yqdh = a.yqdh AND b.xmdh = a.xmdh
    WHERE a.yqdh = yqdh AND a.cdrq = cdrq AND a.ybbh = ybbh
    ORDER BY a.xmbh;
END //
DELIMITER ;

-- ReportDA.ClinicalDetail(int): the results of the sample of one report (T_ReportCenter.Id).
DROP PROCEDURE IF EXISTS proc_YBDetailQueryById;
DELIMITER //
CREATE PROCEDURE proc_YBDetailQueryById(IN id INT)
BEGIN
    DECLARE v_yqdh VARCHAR(20);
    DECLARE v_cdrq DATETIME;
    DECLARE v_ybbh VARCHAR(20);
    SELECT r.Yqdh, r.Cdrq, r.Ybbh INTO v_yqdh, v_cdrq, v_ybbh FROM braviliareportserver.T_ReportCenter r WHERE r.Id = id;
    CALL proc_YBDetailQuery(v_yqdh, v_cdrq, v_ybbh);
END //
DELIMITER ;

-- ReportDA.GetYbxxByYbid: the samples of a barcode.
DROP PROCEDURE IF EXISTS proc_GetYbxxByYbid;
CREATE PROCEDURE proc_GetYbxxByYbid(IN ybid VARCHAR(30))
SELECT y.*, h.mc AS hospitalname FROM lis_ybxx y LEFT JOIN xt_yymc_print h ON h.dh = LEFT(y.ybid, 6) WHERE y.ybid = ybid ORDER BY y.cdrq, y.yqdh;

-- The microbiology samples that pass the filters, newest test date first, as tmp_List.
DROP PROCEDURE IF EXISTS rpt_XjSamples;
DELIMITER //
CREATE PROCEDURE rpt_XjSamples(IN BeginCyrq VARCHAR(30), IN EndCyrq VARCHAR(30), IN Begincdrq VARCHAR(30), IN Endcdrq VARCHAR(30),
    IN Hospitaldhs VARCHAR(4000), IN BusiUser VARCHAR(20), IN Txm VARCHAR(30), IN brxm VARCHAR(50), IN bqh VARCHAR(50), IN Ks VARCHAR(50), IN brch VARCHAR(20),
    IN Lczd VARCHAR(200), IN Ybzt VARCHAR(5), IN Memo VARCHAR(200), IN Logid VARCHAR(50))
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmp_List;
    CREATE TEMPORARY TABLE tmp_List AS
    SELECT ROW_NUMBER() OVER (ORDER BY x.cdrq DESC, x.ybbh) AS rn,
           x.ybbh, x.byh, x.yytm, x.brxm, x.brxb, x.brnl, x.nllx, LEFT(x.byh, 6) AS khdh, x.khmc, x.khks, x.brbq, x.brch, x.bbzl,
           x.jymdmc, x.sjys, x.lczd, x.beizhu, x.cyrq, x.cdrq, x.bgrq, x.ybzt,
           EXISTS (SELECT 1 FROM braviliareportserver.T_ReportCenter r WHERE r.Ybid = x.byh AND r.Ybbh = x.ybbh AND r.PrintCount > 0) AS isprint
    FROM xj_ybxx x
    WHERE fn_InRange(x.cyrq, BeginCyrq, EndCyrq) AND fn_InRange(x.cdrq, Begincdrq, Endcdrq)
      AND fn_ListMatch(Logid, Hospitaldhs, BusiUser, Txm, x.byh, brxm, x.brxm, Ks, x.khks, brch, x.brch, Lczd, x.lczd)
      AND fn_StatusMatch(x.ybzt, Ybzt)
      AND (IFNULL(bqh, '') = '' OR x.brbq = bqh) AND (IFNULL(Memo, '') = '' OR x.beizhu LIKE CONCAT('%', Memo, '%'));
END //
DELIMITER ;

-- ReportDA.Microorganism (ReportWebBiz.Microorganism): the microbiology samples.
DROP PROCEDURE IF EXISTS proc_xjblQuery;
DELIMITER //
CREATE PROCEDURE proc_xjblQuery(IN BeginCyrq VARCHAR(30), IN EndCyrq VARCHAR(30), IN Begincdrq VARCHAR(30), IN Endcdrq VARCHAR(30),
    IN Hospitaldhs VARCHAR(4000), IN Txm VARCHAR(30), IN BusiUser VARCHAR(50), IN brxm VARCHAR(50), IN bqh VARCHAR(50), IN Ks VARCHAR(50),
    IN brch VARCHAR(20), IN ybxz VARCHAR(50), IN Lczd VARCHAR(200), IN Ybzt VARCHAR(5), IN Memo VARCHAR(200), IN Logid VARCHAR(50))
BEGIN
    CALL rpt_XjSamples(BeginCyrq, EndCyrq, Begincdrq, Endcdrq, Hospitaldhs, BusiUser, Txm, brxm, bqh, Ks, brch, Lczd, Ybzt, Memo, Logid);
    CALL rpt_ListEnd();
END //
DELIMITER ;

-- The microbiology samples of tmp_List with their results and details (XJDataSet).
DROP PROCEDURE IF EXISTS rpt_XjListData;
DELIMITER //
CREATE PROCEDURE rpt_XjListData()
BEGIN
    SELECT x.* FROM tmp_List t JOIN xj_ybxx x ON x.ybbh = t.ybbh ORDER BY t.rn;
    SELECT a.* FROM tmp_List t JOIN xj_xmcdz a ON a.ybbh = t.ybbh ORDER BY t.rn, a.lxxh, a.xmbh;
    SELECT d.* FROM tmp_List t JOIN xj_xmcdz_detail d ON d.ybbh = t.ybbh ORDER BY t.rn, d.xmbh, d.xh;
    DROP TEMPORARY TABLE tmp_List;
END //
DELIMITER ;

-- ReportDA.QueryAllMicroorganism: the microbiology samples with their results and details.
DROP PROCEDURE IF EXISTS proc_xjblAllQuery;
DELIMITER //
CREATE PROCEDURE proc_xjblAllQuery(IN BeginCyrq VARCHAR(30), IN EndCyrq VARCHAR(30), IN Begincdrq VARCHAR(30), IN Endcdrq VARCHAR(30),
    IN Hospitaldhs VARCHAR(4000), IN Txm VARCHAR(30), IN BusiUser VARCHAR(50), IN brxm VARCHAR(50), IN bqh VARCHAR(50), IN Ks VARCHAR(50),
    IN brch VARCHAR(20), IN ybxz VARCHAR(50), IN Lczd VARCHAR(200), IN Ybzt VARCHAR(5), IN Memo VARCHAR(200), IN Logid VARCHAR(50))
BEGIN
    CALL rpt_XjSamples(BeginCyrq, EndCyrq, Begincdrq, Endcdrq, Hospitaldhs, BusiUser, Txm, brxm, bqh, Ks, brch, Lczd, Ybzt, Memo, Logid);
    CALL rpt_XjListData();
END //
DELIMITER ;

-- ReportDA.GetMicroorganismList: the microbiology samples of every customer tested in the period.
DROP PROCEDURE IF EXISTS proc_xjblQuery_print;
DELIMITER //
CREATE PROCEDURE proc_xjblQuery_print(IN Begincdrq VARCHAR(30), IN Endcdrq VARCHAR(30), IN Ybzt VARCHAR(5))
BEGIN
    CALL rpt_XjSamples(NULL, NULL, Begincdrq, Endcdrq, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, Ybzt, NULL, NULL);
    CALL rpt_ListEnd();
END //
DELIMITER ;

-- ReportDA.GetMicroorganismDetailList: the microbiology samples of the numbers ("X1$X2$"), then their
-- results.
DROP PROCEDURE IF EXISTS proc_XJDetailQuery_print;
DELIMITER //
CREATE PROCEDURE proc_XJDetailQuery_print(IN ybbh VARCHAR(4000))
BEGIN
    SELECT x.* FROM xj_ybxx x WHERE FIND_IN_SET(x.ybbh, REPLACE(ybbh, '$', ',')) ORDER BY x.ybbh;
    SELECT a.* FROM xj_xmcdz a WHERE FIND_IN_SET(a.ybbh, REPLACE(ybbh, '$', ',')) ORDER BY a.ybbh, a.lxxh, a.xmbh;
END //
DELIMITER ;

-- ReportDA.SpecialReportType: the special report types.
DROP PROCEDURE IF EXISTS proc_t_bb_zd_tsreport;
CREATE PROCEDURE proc_t_bb_zd_tsreport() SELECT t.id, t.mc FROM t_bb_zd_tsreport t ORDER BY t.id;
