-- What the data layer's report look-ups, review and status calls read and write (DA_ReportCenter,
-- CroReportDAL, MenuDA, HospitalDA, UserDA).

-- LIS database (appSettings Connection).
USE lisdb;

-- Child samples of a mixed test: the patient and sample details a COVID RNA print list shows.
ALTER TABLE FileRecieveInfoDetail
    ADD COLUMN IF NOT EXISTS idnumber VARCHAR(30),
    ADD COLUMN IF NOT EXISTS patientsection VARCHAR(50),
    ADD COLUMN IF NOT EXISTS doctorname VARCHAR(50),
    ADD COLUMN IF NOT EXISTS ChildNationality VARCHAR(50),
    ADD COLUMN IF NOT EXISTS childbirthdate VARCHAR(30),
    ADD COLUMN IF NOT EXISTS homeaddress VARCHAR(200),
    ADD COLUMN IF NOT EXISTS sampletype VARCHAR(50),
    ADD COLUMN IF NOT EXISTS recieveman VARCHAR(50),
    ADD COLUMN IF NOT EXISTS SampleAddress VARCHAR(200),
    ADD COLUMN IF NOT EXISTS gathertime DATETIME,
    ADD COLUMN IF NOT EXISTS remark VARCHAR(200);

ALTER TABLE lis_ybxx ADD COLUMN IF NOT EXISTS patientid VARCHAR(30);

-- Samples of products (food, goods) tested for COVID RNA.
CREATE TABLE IF NOT EXISTS ProductRecieveInfoDetail (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Barcode VARCHAR(30),
    productname VARCHAR(100),
    SampleAddressBH VARCHAR(50),
    ToTestUnit VARCHAR(100),
    SoureAreaName VARCHAR(100),
    ProductBatchNumber VARCHAR(50),
    ProductionTime VARCHAR(30),
    ProductType VARCHAR(50),
    SampleBH VARCHAR(50),
    sampletype VARCHAR(50),
    CollectSamplePerson VARCHAR(50),
    SampleAddress VARCHAR(200),
    collectsampletime DATETIME,
    HSCode VARCHAR(50),
    ContainerNo VARCHAR(50)
);

-- Customers whose reports are made from a report template of their own (ReportWay 2).
CREATE TABLE IF NOT EXISTS ReportTemplateFormat (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    HospitalCode VARCHAR(20),
    TemplateNO VARCHAR(20),
    ReportWay VARCHAR(2),
    StatusID VARCHAR(2)
);

-- Menus: a login's menu items of one type.
CREATE TABLE IF NOT EXISTS xt_menu (
    MenuId INT NOT NULL PRIMARY KEY,
    ParentId INT,
    MenuName VARCHAR(50),
    MenuUrl VARCHAR(200),
    Type VARCHAR(10),
    SortNo INT
);
CREATE TABLE IF NOT EXISTS xt_usermenu (
    LogID VARCHAR(50) NOT NULL,
    MenuId INT NOT NULL,
    PRIMARY KEY (LogID, MenuId)
);

-- MenuDA.LoadMenu: the menu items of the type that the login may use, in menu order.
DROP PROCEDURE IF EXISTS Proc_MenuQuery;
CREATE PROCEDURE Proc_MenuQuery(IN LogID VARCHAR(50), IN Type VARCHAR(10))
    SELECT m.* FROM xt_menu m JOIN xt_usermenu u ON u.MenuId = m.MenuId
    WHERE u.LogID = LogID AND m.Type = Type ORDER BY m.SortNo, m.MenuId;

-- UserDA.LoadBusiUser: the business owners of the customers the login sees.
DROP PROCEDURE IF EXISTS rpt_BusiUserQuery;
CREATE PROCEDURE rpt_BusiUserQuery(IN logid VARCHAR(50))
    SELECT DISTINCT h.ywy FROM xt_yymc_print h
    WHERE h.ywy IS NOT NULL AND fn_LoginSeesCustomer(logid, h.dh) ORDER BY h.ywy;

-- DA_ReportCenter.GetReportListZhmc: the item groups of the reports ids ("12,15") of a barcode.
DROP PROCEDURE IF EXISTS proc_ReportListByZhmc;
CREATE PROCEDURE proc_ReportListByZhmc(IN Ybid VARCHAR(30), IN ids VARCHAR(4000))
    SELECT r.Id, a.zhmc, COUNT(*) AS xmcount
    FROM braviliareportserver.T_ReportCenter r
    JOIN lis_xmcdz a ON a.yqdh = r.Yqdh AND a.cdrq = r.Cdrq AND a.ybbh = r.Ybbh
    WHERE r.Ybid = Ybid AND FIND_IN_SET(r.Id, ids)
    GROUP BY r.Id, a.zhmc ORDER BY r.Id, a.zhmc;

ALTER TABLE lis_xmcdz ADD COLUMN IF NOT EXISTS zhmc VARCHAR(50);

-- Pathology and cytology report sheets (blsjk database).
USE blsjk;
CREATE TABLE IF NOT EXISTS t_tctbgd (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Ybid VARCHAR(30),
    brxm VARCHAR(50),
    zd VARCHAR(1000),
    bgrq DATETIME
);

-- Report-centre database (appSettings centerConnection).
USE braviliareportserver;

ALTER TABLE T_ReportCenter
    ADD COLUMN IF NOT EXISTS hospitalname VARCHAR(100),
    ADD COLUMN IF NOT EXISTS S_shosiptal VARCHAR(50),
    ADD COLUMN IF NOT EXISTS SourceTable VARCHAR(50),
    ADD COLUMN IF NOT EXISTS Cyrq DATETIME,
    ADD COLUMN IF NOT EXISTS ReportNO VARCHAR(30),
    ADD COLUMN IF NOT EXISTS repno VARCHAR(30),
    ADD COLUMN IF NOT EXISTS AgeType VARCHAR(10),
    ADD COLUMN IF NOT EXISTS PatientPhone VARCHAR(30),
    ADD COLUMN IF NOT EXISTS PatientNo VARCHAR(30),
    ADD COLUMN IF NOT EXISTS bbzl VARCHAR(20),
    ADD COLUMN IF NOT EXISTS Bzlbid VARCHAR(30),
    ADD COLUMN IF NOT EXISTS remark VARCHAR(200),
    ADD COLUMN IF NOT EXISTS FirstPrintDateTime DATETIME;

-- Batches of reports to be reviewed, and who reviewed them.
CREATE TABLE IF NOT EXISTS T_ReportReview (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    BatchCode VARCHAR(30),
    ReviewerName VARCHAR(50),
    IsReview INT NOT NULL DEFAULT 0,
    ReviewTime DATETIME,
    OperatorName VARCHAR(50)
);

-- Report files kept on the file server, by source, report type and file type.
CREATE TABLE IF NOT EXISTS T_ReportFile (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Source VARCHAR(20),
    ReportType VARCHAR(20),
    FileType VARCHAR(10),
    FilePath VARCHAR(500)
);

-- The list procedures of DA_ReportCenter.GetReportCenterList by organization (J09001: whereSql is
-- the customer code), source (V5.0.0: the customers khdhWhereSql, "A,B") and COVID RNA products.
DROP PROCEDURE IF EXISTS `proc_QueryReportCenterByV3.1.2`;
DELIMITER //
CREATE PROCEDURE `proc_QueryReportCenterByV3.1.2`(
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

DROP PROCEDURE IF EXISTS `proc_QueryReportCenterByV3.1.2_J09001`;
DELIMITER //
CREATE PROCEDURE `proc_QueryReportCenterByV3.1.2_J09001`(
    IN id VARCHAR(20), IN ybid VARCHAR(30), IN beginsjrq VARCHAR(30), IN endsjrq VARCHAR(30),
    IN beginbgrq VARCHAR(30), IN endbgrq VARCHAR(30), IN brxm VARCHAR(50), IN printcount VARCHAR(5),
    IN ybzt VARCHAR(5), IN hospital VARCHAR(20), IN isPDF VARCHAR(5), IN ReportType VARCHAR(20),
    IN paperType VARCHAR(20), IN logid VARCHAR(50), IN whereSql VARCHAR(200), IN pageSize INT,
    IN pageIndex INT, IN Sjks VARCHAR(50), IN Sjys VARCHAR(50), IN yqdh VARCHAR(20),
    IN xmContent VARCHAR(200), IN workplace VARCHAR(50), IN BedNo VARCHAR(20), IN HealthCondition VARCHAR(50))
BEGIN
    CALL rpt_MatchReportCenter(id, ybid, beginsjrq, endsjrq, beginbgrq, endbgrq, brxm, printcount, ybzt, hospital,
        isPDF, ReportType, paperType, logid, Sjks, Sjys, yqdh, BedNo, whereSql, NULL);
    CALL rpt_ReportCenterPage(pageSize, pageIndex);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS `proc_QueryReportCenterByV5.0.0`;
DELIMITER //
CREATE PROCEDURE `proc_QueryReportCenterByV5.0.0`(
    IN id VARCHAR(20), IN ybid VARCHAR(30), IN beginsjrq VARCHAR(30), IN endsjrq VARCHAR(30),
    IN beginbgrq VARCHAR(30), IN endbgrq VARCHAR(30), IN brxm VARCHAR(50), IN printcount VARCHAR(5),
    IN ybzt VARCHAR(5), IN hospital VARCHAR(20), IN isPDF VARCHAR(5), IN ReportType VARCHAR(20),
    IN paperType VARCHAR(20), IN logid VARCHAR(50), IN whereSql VARCHAR(200), IN pageSize INT,
    IN pageIndex INT, IN Sjks VARCHAR(50), IN Sjys VARCHAR(50), IN yqdh VARCHAR(20),
    IN xmContent VARCHAR(200), IN workplace VARCHAR(50), IN BedNo VARCHAR(20), IN HealthCondition VARCHAR(50),
    IN EmployeType VARCHAR(10), IN khdhWhereSql VARCHAR(4000))
BEGIN
    CALL rpt_MatchReportCenter(id, ybid, beginsjrq, endsjrq, beginbgrq, endbgrq, brxm, printcount, ybzt, hospital,
        isPDF, ReportType, paperType, logid, Sjks, Sjys, yqdh, BedNo, IF(IFNULL(khdhWhereSql, '') = '', '-', khdhWhereSql), NULL);
    CALL rpt_ReportCenterPage(pageSize, pageIndex);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS `proc_QueryProductXGRNAByV3.1.4`;
DELIMITER //
CREATE PROCEDURE `proc_QueryProductXGRNAByV3.1.4`(
    IN id VARCHAR(20), IN ybid VARCHAR(30), IN beginsjrq VARCHAR(30), IN endsjrq VARCHAR(30),
    IN beginbgrq VARCHAR(30), IN endbgrq VARCHAR(30), IN brxm VARCHAR(50), IN printcount VARCHAR(5),
    IN ybzt VARCHAR(5), IN hospital VARCHAR(20), IN isPDF VARCHAR(5), IN ReportType VARCHAR(20),
    IN paperType VARCHAR(20), IN logid VARCHAR(50), IN whereSql VARCHAR(200), IN pageSize INT,
    IN pageIndex INT, IN Sjks VARCHAR(50), IN Sjys VARCHAR(50), IN yqdh VARCHAR(20),
    IN BedNo VARCHAR(20), IN HealthCondition VARCHAR(50))
BEGIN
    CALL rpt_MatchReportCenter(id, ybid, beginsjrq, endsjrq, beginbgrq, endbgrq, brxm, printcount, ybzt, hospital,
        isPDF, ReportType, paperType, logid, Sjks, Sjys, yqdh, BedNo, NULL, 'ORFLAB');
    CALL rpt_ReportCenterPage(pageSize, pageIndex);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS `proc_QueryProductXGRNAByV5.0.0`;
DELIMITER //
CREATE PROCEDURE `proc_QueryProductXGRNAByV5.0.0`(
    IN id VARCHAR(20), IN ybid VARCHAR(30), IN beginsjrq VARCHAR(30), IN endsjrq VARCHAR(30),
    IN beginbgrq VARCHAR(30), IN endbgrq VARCHAR(30), IN brxm VARCHAR(50), IN printcount VARCHAR(5),
    IN ybzt VARCHAR(5), IN hospital VARCHAR(20), IN isPDF VARCHAR(5), IN ReportType VARCHAR(20),
    IN paperType VARCHAR(20), IN logid VARCHAR(50), IN whereSql VARCHAR(200), IN pageSize INT,
    IN pageIndex INT, IN Sjks VARCHAR(50), IN Sjys VARCHAR(50), IN yqdh VARCHAR(20),
    IN BedNo VARCHAR(20), IN HealthCondition VARCHAR(50), IN EmployeType VARCHAR(10), IN khdhWhereSql VARCHAR(4000))
BEGIN
    CALL rpt_MatchReportCenter(id, ybid, beginsjrq, endsjrq, beginbgrq, endbgrq, brxm, printcount, ybzt, hospital,
        isPDF, ReportType, paperType, logid, Sjks, Sjys, yqdh, BedNo, IF(IFNULL(khdhWhereSql, '') = '', '-', khdhWhereSql), 'ORFLAB');
    CALL rpt_ReportCenterPage(pageSize, pageIndex);
END //
DELIMITER ;

-- The numbers of the matched reports, one result each: all (withAll), in testing (j), delayed (y),
-- checked (s), printed (p).
DROP PROCEDURE IF EXISTS rpt_ReportCenterCounts;
DELIMITER //
CREATE PROCEDURE rpt_ReportCenterCounts(IN withAll BOOLEAN)
BEGIN
    IF withAll THEN
        SELECT COUNT(*) AS allcount FROM tmp_ReportList;
    END IF;
    SELECT COUNT(*) AS jcount FROM tmp_ReportList t JOIN T_ReportCenter r ON r.Id = t.Id WHERE r.Ybzt = 'j';
    SELECT COUNT(*) AS dcount FROM tmp_ReportList t JOIN T_ReportCenter r ON r.Id = t.Id WHERE r.Ybzt = 'y';
    SELECT COUNT(*) AS scount FROM tmp_ReportList t JOIN T_ReportCenter r ON r.Id = t.Id WHERE r.Ybzt = 's';
    SELECT COUNT(*) AS pcount FROM tmp_ReportList t JOIN T_ReportCenter r ON r.Id = t.Id WHERE r.Ybzt = 'p';
END //
DELIMITER ;

-- DA_ReportCenter.GetTotalCount: the numbers of the reports a login sees, filtered as asked.
DROP PROCEDURE IF EXISTS proc_GetReportTotal;
DELIMITER //
CREATE PROCEDURE proc_GetReportTotal(
    IN id VARCHAR(20), IN ybid VARCHAR(30), IN beginsjrq VARCHAR(30), IN endsjrq VARCHAR(30),
    IN beginbgrq VARCHAR(30), IN endbgrq VARCHAR(30), IN brxm VARCHAR(50), IN printcount VARCHAR(5),
    IN ybzt VARCHAR(5), IN hospital VARCHAR(20), IN isPDF VARCHAR(5), IN ReportType VARCHAR(20),
    IN paperType VARCHAR(20), IN logid VARCHAR(50))
BEGIN
    CALL rpt_MatchReportCenter(id, ybid, beginsjrq, endsjrq, beginbgrq, endbgrq, brxm, printcount, ybzt, hospital,
        isPDF, ReportType, paperType, logid, NULL, NULL, NULL, NULL, NULL, NULL);
    CALL rpt_ReportCenterCounts(TRUE);
END //
DELIMITER ;

-- DA_ReportCenter.GetReportCenterList(model): every matched report, then the numbers.
DROP PROCEDURE IF EXISTS proc_QueryReportCenter;
DELIMITER //
CREATE PROCEDURE proc_QueryReportCenter(
    IN id VARCHAR(20), IN ybid VARCHAR(30), IN beginsjrq VARCHAR(30), IN endsjrq VARCHAR(30),
    IN beginbgrq VARCHAR(30), IN endbgrq VARCHAR(30), IN brxm VARCHAR(50), IN printcount VARCHAR(5),
    IN ybzt VARCHAR(5), IN hospital VARCHAR(20), IN isPDF VARCHAR(5), IN ReportType VARCHAR(20),
    IN paperType VARCHAR(20), IN logid VARCHAR(50))
BEGIN
    CALL rpt_MatchReportCenter(id, ybid, beginsjrq, endsjrq, beginbgrq, endbgrq, brxm, printcount, ybzt, hospital,
        isPDF, ReportType, paperType, logid, NULL, NULL, NULL, NULL, NULL, NULL);
    CALL rpt_ReportCenterPage(0, 1);
    CALL rpt_ReportCenterCounts(FALSE);
END //
DELIMITER ;

-- DA_ReportCenter.UpdateFirstPrintStatus: the first print time of the reports (ids "12,15,") of the
-- login's customers, kept once set.
DROP PROCEDURE IF EXISTS PROC_UpdateFirstPrintStatus;
CREATE PROCEDURE PROC_UpdateFirstPrintStatus(IN ids VARCHAR(4000), IN logid VARCHAR(50))
    UPDATE T_ReportCenter r SET r.FirstPrintDateTime = NOW()
    WHERE FIND_IN_SET(r.Id, ids) AND r.FirstPrintDateTime IS NULL AND lisdb.fn_LoginSeesCustomer(logid, r.Khdh);

-- DA_ReportCenter.GetClassReportListById: the reports of the ids ("12,15_C01"), a mixed test's
-- ("reportId_childBarcode") with its child sample.
DROP PROCEDURE IF EXISTS proc_GetClassReportInfoByIds;
CREATE PROCEDURE proc_GetClassReportInfoByIds(IN ids VARCHAR(4000))
    SELECT r.Id, r.Ybid, r.Khdh, r.Brxm, r.Yqdh, r.Cdrq, r.Ybbh, r.PageType, r.Bglx, r.ReportType, r.PDFFileType, r.Source,
           c.ChildBarcode, c.PatientName, c.PatientSex, c.PatientAge, c.AgeType
    FROM T_ReportCenter r
    LEFT JOIN lisdb.FileRecieveInfoDetail c ON c.Barcode = r.Ybid AND FIND_IN_SET(CONCAT(r.Id, '_', c.ChildBarcode), ids)
    WHERE (FIND_IN_SET(r.Id, ids) OR c.id IS NOT NULL) AND r.Ybzt IN ('s', 'p')
    ORDER BY r.Id, c.ChildBarcode;

-- DA_ReportCenter.GetYcOrTjListInfo: the login's delayed (y) and returned (t) samples, newest first,
-- rows StartIndex to EndIndex; with DoCount their number instead.
DROP PROCEDURE IF EXISTS proc_GetYcOrTjListInfo;
DELIMITER //
CREATE PROCEDURE proc_GetYcOrTjListInfo(IN StartIndex INT, IN EndIndex INT, IN userName VARCHAR(50), IN DoCount BOOLEAN)
BEGIN
    DECLARE v_size INT DEFAULT GREATEST(EndIndex - StartIndex + 1, 0);
    DECLARE v_offset INT DEFAULT GREATEST(StartIndex - 1, 0);
    IF DoCount THEN
        SELECT COUNT(*) AS total FROM T_ReportCenter r WHERE r.Ybzt IN ('y', 't') AND lisdb.fn_LoginSeesCustomer(userName, r.Khdh);
    ELSE
        SELECT r.Id, r.Ybid, r.Brxm, r.Khdh, r.Sjrq, r.Ybzt, r.ReportType, r.ReportSummary
        FROM T_ReportCenter r WHERE r.Ybzt IN ('y', 't') AND lisdb.fn_LoginSeesCustomer(userName, r.Khdh)
        ORDER BY r.Sjrq DESC, r.Id DESC
        LIMIT v_size OFFSET v_offset;
    END IF;
END //
DELIMITER ;

-- DA_ReportCenter.CheckReportAttribute: where a report was made (its source and area) and what it is.
DROP PROCEDURE IF EXISTS proc_ReportRouting;
CREATE PROCEDURE proc_ReportRouting(IN ReportId INT)
    SELECT r.Id AS ReportId, r.Source, r.area, r.ReportType, r.PDFFileType, r.Bglx
    FROM T_ReportCenter r WHERE r.Id = ReportId;
