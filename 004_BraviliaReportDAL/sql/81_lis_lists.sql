-- The lists of pathology cases (pathology, cytology, TCT, bacteriology, special and other samples),
-- with the filters and list end of 80_lis_lists.sql. A case's kind (bllx) is the stem of the
-- procedure that lists it.

-- LIS database (appSettings Connection).
USE lisdb;

-- Pathology cases (Finterid the case, blbh its number, ybid the barcode, jstime received) as the
-- pathology report reads them; the lists add the kind, bed, diagnosis, whether it has pictures
-- (ispic 1), its product code and its special report type.
ALTER TABLE t_bljbxxb
    ADD COLUMN IF NOT EXISTS bllx VARCHAR(20),
    ADD COLUMN IF NOT EXISTS brch VARCHAR(20),
    ADD COLUMN IF NOT EXISTS lczd VARCHAR(200),
    ADD COLUMN IF NOT EXISTS ispic VARCHAR(2),
    ADD COLUMN IF NOT EXISTS cpcode VARCHAR(20),
    ADD COLUMN IF NOT EXISTS id_report VARCHAR(20);

-- The samples of one kind that pass the filters, newest received first, as a list (rpt_ListEnd).
DROP PROCEDURE IF EXISTS rpt_BlList;
DELIMITER //
CREATE PROCEDURE rpt_BlList(IN kind VARCHAR(20), IN Beginjsrq VARCHAR(30), IN Endjsrq VARCHAR(30), IN Hospital VARCHAR(4000),
    IN Txm VARCHAR(30), IN brxm VARCHAR(50), IN Blh VARCHAR(30), IN Ks VARCHAR(50), IN brch VARCHAR(20), IN Lczd VARCHAR(200),
    IN Logid VARCHAR(50), IN IsPic VARCHAR(2), IN Cpcode VARCHAR(20), IN id_report VARCHAR(20))
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmp_List;
    CREATE TEMPORARY TABLE tmp_List AS
    SELECT ROW_NUMBER() OVER (ORDER BY b.jstime DESC, b.Finterid) AS rn,
           b.Finterid, b.blbh, b.ybid, b.brxm, b.brsex, b.brnl, LEFT(b.ybid, 6) AS khdh, h.mc AS hospitalname, b.sjks, b.brch, b.lczd,
           b.jstime, b.bgtime, b.ispic, b.cpcode, b.id_report,
           EXISTS (SELECT 1 FROM braviliareportserver.T_ReportCenter r WHERE r.Ybid = b.ybid AND r.PrintCount > 0) AS isprint
    FROM t_bljbxxb b
    LEFT JOIN xt_yymc_print h ON h.dh = LEFT(b.ybid, 6)
    WHERE b.bllx = kind AND fn_InRange(b.jstime, Beginjsrq, Endjsrq)
      AND fn_ListMatch(Logid, Hospital, NULL, Txm, b.ybid, brxm, b.brxm, Ks, b.sjks, brch, b.brch, Lczd, b.lczd)
      AND (IFNULL(Blh, '') = '' OR b.blbh = Blh) AND (IFNULL(IsPic, '') = '' OR b.ispic = IsPic)
      AND (IFNULL(Cpcode, '') = '' OR b.cpcode = Cpcode) AND (IFNULL(id_report, '') = '' OR b.id_report = id_report);
    CALL rpt_ListEnd();
END //
DELIMITER ;

-- ReportDA.GetPathologyReport: routine pathology.
DROP PROCEDURE IF EXISTS proc_CgblQuery;
CREATE PROCEDURE proc_CgblQuery(IN Beginjsrq VARCHAR(30), IN Endjsrq VARCHAR(30), IN Hospital VARCHAR(4000), IN Txm VARCHAR(30), IN brxm VARCHAR(50),
    IN Blh VARCHAR(30), IN Ks VARCHAR(50), IN brch VARCHAR(20), IN Lczd VARCHAR(200), IN IsPic VARCHAR(2), IN Logid VARCHAR(50))
CALL rpt_BlList('cgbl', Beginjsrq, Endjsrq, Hospital, Txm, brxm, Blh, Ks, brch, Lczd, Logid, IsPic, NULL, NULL);

-- ReportDA.GetSpecialQuery: special (TS) samples of one report type.
DROP PROCEDURE IF EXISTS proc_SpecialQuery;
CREATE PROCEDURE proc_SpecialQuery(IN Beginjsrq VARCHAR(30), IN Endjsrq VARCHAR(30), IN Hospital VARCHAR(4000), IN Txm VARCHAR(30), IN brxm VARCHAR(50),
    IN Blh VARCHAR(30), IN Ks VARCHAR(50), IN brch VARCHAR(20), IN Lczd VARCHAR(200), IN id_report VARCHAR(20), IN Logid VARCHAR(50))
CALL rpt_BlList('ts', Beginjsrq, Endjsrq, Hospital, Txm, brxm, Blh, Ks, brch, Lczd, Logid, NULL, NULL, id_report);

-- ReportDA.GerSpecialReport: special products (yfbl) of one product code.
DROP PROCEDURE IF EXISTS proc_yfblQuery_new;
CREATE PROCEDURE proc_yfblQuery_new(IN Beginjsrq VARCHAR(30), IN Endjsrq VARCHAR(30), IN Hospital VARCHAR(4000), IN Txm VARCHAR(30), IN brxm VARCHAR(50),
    IN Blh VARCHAR(30), IN Ks VARCHAR(50), IN brch VARCHAR(20), IN Lczd VARCHAR(200), IN Logid VARCHAR(50), IN Cpcode VARCHAR(20))
CALL rpt_BlList('yfbl', Beginjsrq, Endjsrq, Hospital, Txm, brxm, Blh, Ks, brch, Lczd, Logid, NULL, Cpcode, NULL);

-- The other lists of one kind each: ReportDA.GetCellblQuery (xbbl), GetCellblQuery24 (xbbl24),
-- GetCellblQuery36 (xbbl36), GetCellblQuery66 (xbblgs), GetCqscList (ts), GetTCTReport (tctbl),
-- GetTCTReportka (tctblka), GetBoneReport (ycbl), GeMoleculeQuery (yfbl), GetpqlyQuery (pqny) and
-- GeCellQuery (bxbfx).
DROP PROCEDURE IF EXISTS proc_XbblQuery;
CREATE PROCEDURE proc_XbblQuery(IN Beginjsrq VARCHAR(30), IN Endjsrq VARCHAR(30), IN Hospital VARCHAR(4000), IN Txm VARCHAR(30), IN brxm VARCHAR(50),
    IN Blh VARCHAR(30), IN Ks VARCHAR(50), IN brch VARCHAR(20), IN Lczd VARCHAR(200), IN Logid VARCHAR(50))
CALL rpt_BlList('xbbl', Beginjsrq, Endjsrq, Hospital, Txm, brxm, Blh, Ks, brch, Lczd, Logid, NULL, NULL, NULL);
DROP PROCEDURE IF EXISTS proc_XbblQuery24;
CREATE PROCEDURE proc_XbblQuery24(IN Beginjsrq VARCHAR(30), IN Endjsrq VARCHAR(30), IN Hospital VARCHAR(4000), IN Txm VARCHAR(30), IN brxm VARCHAR(50),
    IN Blh VARCHAR(30), IN Ks VARCHAR(50), IN brch VARCHAR(20), IN Lczd VARCHAR(200), IN Logid VARCHAR(50))
CALL rpt_BlList('xbbl24', Beginjsrq, Endjsrq, Hospital, Txm, brxm, Blh, Ks, brch, Lczd, Logid, NULL, NULL, NULL);
DROP PROCEDURE IF EXISTS proc_XbblQuery36;
CREATE PROCEDURE proc_XbblQuery36(IN Beginjsrq VARCHAR(30), IN Endjsrq VARCHAR(30), IN Hospital VARCHAR(4000), IN Txm VARCHAR(30), IN brxm VARCHAR(50),
    IN Blh VARCHAR(30), IN Ks VARCHAR(50), IN brch VARCHAR(20), IN Lczd VARCHAR(200), IN Logid VARCHAR(50))
CALL rpt_BlList('xbbl36', Beginjsrq, Endjsrq, Hospital, Txm, brxm, Blh, Ks, brch, Lczd, Logid, NULL, NULL, NULL);
DROP PROCEDURE IF EXISTS proc_XbblQuerygs;
CREATE PROCEDURE proc_XbblQuerygs(IN Beginjsrq VARCHAR(30), IN Endjsrq VARCHAR(30), IN Hospital VARCHAR(4000), IN Txm VARCHAR(30), IN brxm VARCHAR(50),
    IN Blh VARCHAR(30), IN Ks VARCHAR(50), IN brch VARCHAR(20), IN Lczd VARCHAR(200), IN Logid VARCHAR(50))
CALL rpt_BlList('xbblgs', Beginjsrq, Endjsrq, Hospital, Txm, brxm, Blh, Ks, brch, Lczd, Logid, NULL, NULL, NULL);
DROP PROCEDURE IF EXISTS proc_tsQuery_new;
CREATE PROCEDURE proc_tsQuery_new(IN Beginjsrq VARCHAR(30), IN Endjsrq VARCHAR(30), IN Hospital VARCHAR(4000), IN Txm VARCHAR(30), IN brxm VARCHAR(50),
    IN Blh VARCHAR(30), IN Ks VARCHAR(50), IN brch VARCHAR(20), IN Lczd VARCHAR(200), IN Logid VARCHAR(50))
CALL rpt_BlList('ts', Beginjsrq, Endjsrq, Hospital, Txm, brxm, Blh, Ks, brch, Lczd, Logid, NULL, NULL, NULL);
DROP PROCEDURE IF EXISTS proc_TCTblQuery;
CREATE PROCEDURE proc_TCTblQuery(IN Beginjsrq VARCHAR(30), IN Endjsrq VARCHAR(30), IN Hospital VARCHAR(4000), IN Txm VARCHAR(30), IN brxm VARCHAR(50),
    IN Blh VARCHAR(30), IN Ks VARCHAR(50), IN brch VARCHAR(20), IN Lczd VARCHAR(200), IN Logid VARCHAR(50))
CALL rpt_BlList('tctbl', Beginjsrq, Endjsrq, Hospital, Txm, brxm, Blh, Ks, brch, Lczd, Logid, NULL, NULL, NULL);
DROP PROCEDURE IF EXISTS proc_TCTblQueryka;
CREATE PROCEDURE proc_TCTblQueryka(IN Beginjsrq VARCHAR(30), IN Endjsrq VARCHAR(30), IN Hospital VARCHAR(4000), IN Txm VARCHAR(30), IN brxm VARCHAR(50),
    IN Blh VARCHAR(30), IN Ks VARCHAR(50), IN brch VARCHAR(20), IN Lczd VARCHAR(200), IN Logid VARCHAR(50))
CALL rpt_BlList('tctblka', Beginjsrq, Endjsrq, Hospital, Txm, brxm, Blh, Ks, brch, Lczd, Logid, NULL, NULL, NULL);
DROP PROCEDURE IF EXISTS proc_ycblQuery_new;
CREATE PROCEDURE proc_ycblQuery_new(IN Beginjsrq VARCHAR(30), IN Endjsrq VARCHAR(30), IN Hospital VARCHAR(4000), IN Txm VARCHAR(30), IN brxm VARCHAR(50),
    IN Blh VARCHAR(30), IN Ks VARCHAR(50), IN brch VARCHAR(20), IN Lczd VARCHAR(200), IN Logid VARCHAR(50))
CALL rpt_BlList('ycbl', Beginjsrq, Endjsrq, Hospital, Txm, brxm, Blh, Ks, brch, Lczd, Logid, NULL, NULL, NULL);
DROP PROCEDURE IF EXISTS proc_yfblQuery;
CREATE PROCEDURE proc_yfblQuery(IN Beginjsrq VARCHAR(30), IN Endjsrq VARCHAR(30), IN Hospital VARCHAR(4000), IN Txm VARCHAR(30), IN brxm VARCHAR(50),
    IN Blh VARCHAR(30), IN Ks VARCHAR(50), IN brch VARCHAR(20), IN Lczd VARCHAR(200), IN Logid VARCHAR(50))
CALL rpt_BlList('yfbl', Beginjsrq, Endjsrq, Hospital, Txm, brxm, Blh, Ks, brch, Lczd, Logid, NULL, NULL, NULL);
DROP PROCEDURE IF EXISTS proc_PqnyQuery;
CREATE PROCEDURE proc_PqnyQuery(IN Beginjsrq VARCHAR(30), IN Endjsrq VARCHAR(30), IN Hospital VARCHAR(4000), IN Txm VARCHAR(30), IN brxm VARCHAR(50),
    IN Blh VARCHAR(30), IN Ks VARCHAR(50), IN brch VARCHAR(20), IN Lczd VARCHAR(200), IN Logid VARCHAR(50))
CALL rpt_BlList('pqny', Beginjsrq, Endjsrq, Hospital, Txm, brxm, Blh, Ks, brch, Lczd, Logid, NULL, NULL, NULL);
DROP PROCEDURE IF EXISTS proc_bxbfxQuery;
CREATE PROCEDURE proc_bxbfxQuery(IN Beginjsrq VARCHAR(30), IN Endjsrq VARCHAR(30), IN Hospital VARCHAR(4000), IN Txm VARCHAR(30), IN brxm VARCHAR(50),
    IN Blh VARCHAR(30), IN Ks VARCHAR(50), IN brch VARCHAR(20), IN Lczd VARCHAR(200), IN Logid VARCHAR(50))
CALL rpt_BlList('bxbfx', Beginjsrq, Endjsrq, Hospital, Txm, brxm, Blh, Ks, brch, Lczd, Logid, NULL, NULL, NULL);

-- ReportDA.GetTCTReportByIDka: the TCT sample (four items, ka) of one id.
DROP PROCEDURE IF EXISTS proc_CGtctQueryDetailka;
CREATE PROCEDURE proc_CGtctQueryDetailka(IN jchao VARCHAR(20))
SELECT b.*, h.mc AS hospitalname FROM t_bljbxxb b LEFT JOIN xt_yymc_print h ON h.dh = LEFT(b.ybid, 6) WHERE b.Finterid = jchao;

-- Report-centre database: the report columns of the report list by type (ReportDA.GetReportByReportType).
USE braviliareportserver;
ALTER TABLE T_ReportCenter
    ADD COLUMN IF NOT EXISTS hospitalname VARCHAR(100),
    ADD COLUMN IF NOT EXISTS Bbzl VARCHAR(20),
    ADD COLUMN IF NOT EXISTS Bzlbid VARCHAR(30);
