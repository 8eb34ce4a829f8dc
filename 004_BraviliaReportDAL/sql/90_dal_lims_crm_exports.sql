-- DA_ReportCenter calls with no business-layer caller: LIMS uploads and receiving, CRM account
-- statements and invoices, Excel exports and LIMS queries. A list procedure given doCount 1 (its
-- Count twin passes it; the list callers leave it out) gives the number of its rows instead.

-- The CRM's Common schema (Common.ApplicationDD).
CREATE DATABASE IF NOT EXISTS common CHARACTER SET utf8mb4;
GRANT SELECT, INSERT, UPDATE, DELETE, EXECUTE ON common.* TO 'report'@'127.0.0.1', 'report'@'localhost';

-- LIMS database (appSettings sqlLisCon).
USE lis;

-- Sample applications received (0 mail, 1 other, 2 interface or Excel upload, 3 logistics); the
-- first six barcode characters are the customer code. ErrorStatus other than 0 is a receiving error.
CREATE TABLE IF NOT EXISTS FileRecieveInfo (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Barcode VARCHAR(30), PatientNo VARCHAR(30), SendDate DATETIME, RegDate DATETIME, PatientType VARCHAR(10),
    PatientName VARCHAR(50), PatientEnName VARCHAR(50), PatientSex VARCHAR(10), PatientAge VARCHAR(10), AgeType VARCHAR(10),
    BirthDate VARCHAR(30), PatientPhone VARCHAR(30), SampleType VARCHAR(50), SampleCount VARCHAR(10), DoctorID VARCHAR(20),
    DoctorName VARCHAR(50), DoctorTel VARCHAR(30), ClinicalDiagnosis VARCHAR(200), PatientBed VARCHAR(20), GatherTime VARCHAR(30),
    Remark VARCHAR(200), ErrorStatus INT, CreateDate DATETIME, SourceType VARCHAR(10), DepartmentNo VARCHAR(20),
    DepartmentName VARCHAR(50), PatientSection VARCHAR(200), InspectionProject VARCHAR(500), RequestItemNames VARCHAR(500),
    HospitalSpecial VARCHAR(30), SpecimenCharacter VARCHAR(50), Archivesno VARCHAR(30), CardNo VARCHAR(30), CardType VARCHAR(10),
    IdNumber VARCHAR(30), HomeAddress VARCHAR(200), VisitDate DATETIME, PosorArea VARCHAR(50), Emergency VARCHAR(10),
    SpecprojName VARCHAR(50), SpecprojCode VARCHAR(20), RecieveMan VARCHAR(50), Seq VARCHAR(10), PacketNumber VARCHAR(30),
    TestTubeType VARCHAR(30), workplace VARCHAR(200), RecieveTime DATETIME, Nationality VARCHAR(50), WorkType VARCHAR(50)
);

-- The items asked for on an application; ItemID is the LIS item (group when IsSet is 1) it maps to.
CREATE TABLE IF NOT EXISTS FileRecieveItem (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Barcode VARCHAR(30), RequestItemID VARCHAR(50), RequestItemName VARCHAR(100), ItemID VARCHAR(50), LISItem VARCHAR(50),
    IsSet INT, ErrorStatus INT, CreateDate DATETIME, Instrument VARCHAR(20), CustomSetID VARCHAR(100),
    CustomSetName VARCHAR(100), medicalinsurance INT
);

-- The samples uploaded from Excel sheets (and the trial uploads).
CREATE TABLE IF NOT EXISTS ExcelUploadData (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Ybid VARCHAR(30), Area VARCHAR(20), Address VARCHAR(200), Cyrq VARCHAR(30), Name VARCHAR(50), Age VARCHAR(10),
    Sex VARCHAR(10), CardType VARCHAR(10), Card VARCHAR(30), Phone VARCHAR(30), YbType VARCHAR(50), Yytm VARCHAR(30),
    CustomerCode VARCHAR(20), CreateTime DATETIME
);
CREATE TABLE IF NOT EXISTS ExcelUploadDataTest LIKE ExcelUploadData;

-- The scanned application forms of a sample.
CREATE TABLE IF NOT EXISTS OriginalPic (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Ybid VARCHAR(30), PicName VARCHAR(100), PicUrl VARCHAR(300)
);

-- GetReportSelectApplyList_112014, GetReportSelectApplyCount_112014: the applications asked for.
DROP PROCEDURE IF EXISTS proc_QuerySelectApply_ExportUnify;
DELIMITER //
CREATE PROCEDURE proc_QuerySelectApply_ExportUnify(IN ybid VARCHAR(30), IN beginsjrq VARCHAR(30), IN endsjrq VARCHAR(30),
    IN brxm VARCHAR(50), IN hospital VARCHAR(20), IN logid VARCHAR(50), IN xmContent VARCHAR(100), IN errorStatus VARCHAR(10), IN doCount INT)
BEGIN
    CREATE OR REPLACE TEMPORARY TABLE tmp_Apply AS
    SELECT a.Barcode, a.HospitalSpecial, a.PatientName, a.PatientSex, a.PatientAge, a.SampleType, a.SendDate,
           a.InspectionProject, a.ErrorStatus, a.SourceType, a.Remark
    FROM FileRecieveInfo a
    WHERE (IFNULL(ybid, '') = '' OR a.Barcode = ybid OR a.HospitalSpecial = ybid)
      AND (IFNULL(beginsjrq, '') = '' OR a.SendDate >= beginsjrq) AND (IFNULL(endsjrq, '') = '' OR a.SendDate <= endsjrq)
      AND (IFNULL(brxm, '') = '' OR a.PatientName LIKE CONCAT(brxm, '%'))
      AND (IFNULL(hospital, '') = '' OR LEFT(a.Barcode, 6) = hospital)
      AND (IFNULL(logid, '') = '' OR lisdb.fn_LoginSeesCustomer(logid, LEFT(a.Barcode, 6)))
      AND (IFNULL(xmContent, '') = '' OR a.InspectionProject LIKE CONCAT('%', xmContent, '%'))
      AND (IFNULL(errorStatus, '') = '' OR a.ErrorStatus = errorStatus);
    IF doCount = 1 THEN SELECT COUNT(*) AS allcount FROM tmp_Apply;
    ELSE SELECT * FROM tmp_Apply ORDER BY SendDate DESC, Barcode; END IF;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS proc_QuerySelectApplyCount_ExportUnify;
DELIMITER //
CREATE PROCEDURE proc_QuerySelectApplyCount_ExportUnify(IN ybid VARCHAR(30), IN beginsjrq VARCHAR(30), IN endsjrq VARCHAR(30),
    IN brxm VARCHAR(50), IN hospital VARCHAR(20), IN logid VARCHAR(50), IN xmContent VARCHAR(100), IN errorStatus VARCHAR(10))
BEGIN
    CALL proc_QuerySelectApply_ExportUnify(ybid, beginsjrq, endsjrq, brxm, hospital, logid, xmContent, errorStatus, 1);
END //
DELIMITER ;

-- GetReportSelectApplyItem: the items of an application.
DROP PROCEDURE IF EXISTS proc_QuerySelectApplyItem;
DELIMITER //
CREATE PROCEDURE proc_QuerySelectApplyItem(IN Barcode VARCHAR(30))
BEGIN
    SELECT i.Barcode, i.RequestItemID, i.RequestItemName, i.ItemID, i.IsSet, i.ErrorStatus, i.CreateDate
    FROM FileRecieveItem i WHERE i.Barcode = Barcode ORDER BY i.Id;
END //
DELIMITER ;

-- GetOrinalPicByYbid: the scanned forms of a sample.
DROP PROCEDURE IF EXISTS proc_getOriganalPic;
DELIMITER //
CREATE PROCEDURE proc_getOriganalPic(IN ybid VARCHAR(30))
BEGIN
    SELECT p.Ybid, p.PicName, p.PicUrl FROM OriginalPic p WHERE p.Ybid = ybid ORDER BY p.Id;
END //
DELIMITER ;

-- LIMS sample database: the samples taken in (Source 1 from applications), sorted (SortingStatus
-- other than 0) and numbered by the LIS (ybbhfromlis), and their items.
USE lissampledb;

CREATE TABLE IF NOT EXISTS SampleInfo (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Barcode VARCHAR(30), PatientName VARCHAR(50), Hospital VARCHAR(20), Source INT, SortingStatus INT,
    ybbhfromlis INT, CreateDate DATETIME
);

CREATE TABLE IF NOT EXISTS SampleItem (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Barcode VARCHAR(30), ItemGroupID VARCHAR(50), ItemID VARCHAR(50), ItemName VARCHAR(100), medicalinsurance INT
);

-- GetReportSelectInputList, GetReportSelectInputCount (doCount 1), GetReportSampleApplyList (vflag:
-- the sorting status, empty for all): the samples taken in.
DROP PROCEDURE IF EXISTS proc_QuerySampleApply;
DELIMITER //
CREATE PROCEDURE proc_QuerySampleApply(IN ybid VARCHAR(30), IN beginsjrq VARCHAR(30), IN endsjrq VARCHAR(30),
    IN brxm VARCHAR(50), IN hospital VARCHAR(20), IN logid VARCHAR(50), IN vflag VARCHAR(10), IN doCount INT)
BEGIN
    CREATE OR REPLACE TEMPORARY TABLE tmp_Sample AS
    SELECT s.Barcode, s.PatientName, s.Hospital, s.Source, s.SortingStatus, s.ybbhfromlis, s.CreateDate
    FROM SampleInfo s
    WHERE (IFNULL(ybid, '') = '' OR s.Barcode = ybid)
      AND (IFNULL(beginsjrq, '') = '' OR s.CreateDate >= beginsjrq) AND (IFNULL(endsjrq, '') = '' OR s.CreateDate <= endsjrq)
      AND (IFNULL(brxm, '') = '' OR s.PatientName LIKE CONCAT(brxm, '%'))
      AND (IFNULL(hospital, '') = '' OR s.Hospital = hospital)
      AND (IFNULL(logid, '') = '' OR lisdb.fn_LoginSeesCustomer(logid, s.Hospital))
      AND (IFNULL(vflag, '') = '' OR s.SortingStatus = vflag);
    IF doCount = 1 THEN SELECT COUNT(*) AS allcount FROM tmp_Sample;
    ELSE SELECT * FROM tmp_Sample ORDER BY CreateDate DESC, Barcode; END IF;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS proc_QuerySelectInput;
DELIMITER //
CREATE PROCEDURE proc_QuerySelectInput(IN ybid VARCHAR(30), IN beginsjrq VARCHAR(30), IN endsjrq VARCHAR(30),
    IN brxm VARCHAR(50), IN hospital VARCHAR(20), IN logid VARCHAR(50))
BEGIN
    CALL proc_QuerySampleApply(ybid, beginsjrq, endsjrq, brxm, hospital, logid, '', 0);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS proc_QuerySelectInputCount;
DELIMITER //
CREATE PROCEDURE proc_QuerySelectInputCount(IN ybid VARCHAR(30), IN beginsjrq VARCHAR(30), IN endsjrq VARCHAR(30),
    IN brxm VARCHAR(50), IN hospital VARCHAR(20), IN logid VARCHAR(50))
BEGIN
    CALL proc_QuerySampleApply(ybid, beginsjrq, endsjrq, brxm, hospital, logid, '', 1);
END //
DELIMITER ;

-- GetReportSelectInputItem: the items of the samples (barcodes quoted and comma separated: 'A1','A2').
DROP PROCEDURE IF EXISTS proc_QuerySelectInputItem;
DELIMITER //
CREATE PROCEDURE proc_QuerySelectInputItem(IN Barcode VARCHAR(4000))
BEGIN
    SELECT i.Barcode, i.ItemGroupID, i.ItemID, i.ItemName, i.medicalinsurance
    FROM SampleItem i WHERE FIND_IN_SET(CONCAT('''', i.Barcode, ''''), REPLACE(Barcode, ' ', '')) ORDER BY i.Barcode, i.Id;
END //
DELIMITER ;

-- LIS database (appSettings Connection).
USE lisdb;

-- proc_QueryHeSuanByExcel, sp_xg_query: the results of the items named like itemName tested in the
-- days given, then the number of samples of each result.
DROP PROCEDURE IF EXISTS proc_ItemResultsByExcel;
DELIMITER //
CREATE PROCEDURE proc_ItemResultsByExcel(IN beginrq VARCHAR(30), IN endrq VARCHAR(30), IN itemName VARCHAR(50))
BEGIN
    CREATE OR REPLACE TEMPORARY TABLE tmp_ItemResults AS
    SELECT y.ybid, y.yytm, y.brxm, y.brxb, y.brnl, b.xmmc, a.xmcdz, a.cdrq
    FROM lis_xmcdz a
    JOIN xt_xmb b ON b.yqdh = a.yqdh AND b.xmdh = a.xmdh
    LEFT JOIN lis_ybxx y ON y.yqdh = a.yqdh AND y.cdrq = a.cdrq AND y.ybbh = a.ybbh
    WHERE DATE(a.cdrq) BETWEEN DATE(beginrq) AND DATE(endrq) AND b.xmmc LIKE CONCAT('%', itemName, '%');
    SELECT * FROM tmp_ItemResults ORDER BY cdrq, ybid;
    SELECT xmmc, xmcdz, COUNT(*) AS ybcount FROM tmp_ItemResults GROUP BY xmmc, xmcdz ORDER BY xmmc, xmcdz;
END //
DELIMITER ;

-- GetQueryHeSuanByExcel: nucleic-acid results of a period.
DROP PROCEDURE IF EXISTS proc_QueryHeSuanByExcel;
DELIMITER //
CREATE PROCEDURE proc_QueryHeSuanByExcel(IN beginsjrq VARCHAR(30), IN endsjrq VARCHAR(30))
BEGIN
    CALL proc_ItemResultsByExcel(beginsjrq, endsjrq, '核酸');
END //
DELIMITER ;

-- GetQueryXGRNAByExcel: novel coronavirus results of a day.
DROP PROCEDURE IF EXISTS sp_xg_query;
DELIMITER //
CREATE PROCEDURE sp_xg_query(IN rq VARCHAR(30))
BEGIN
    CALL proc_ItemResultsByExcel(rq, rq, '新型冠状');
END //
DELIMITER ;

-- GetQueryXmTjByExcel: how many results each item of a customer's reports has in a period.
DROP PROCEDURE IF EXISTS proc_QueryXmTjByExcel;
DELIMITER //
CREATE PROCEDURE proc_QueryXmTjByExcel(IN beginrq VARCHAR(30), IN endrq VARCHAR(30), IN khdh VARCHAR(20))
BEGIN
    SELECT a.xmdh, MAX(b.xmmc) AS xmmc, COUNT(*) AS xmcount
    FROM braviliareportserver.T_ReportCenter r
    JOIN lis_xmcdz a ON a.yqdh = r.Yqdh AND a.cdrq = r.Cdrq AND a.ybbh = r.Ybbh
    LEFT JOIN xt_xmb b ON b.yqdh = a.yqdh AND b.xmdh = a.xmdh
    WHERE r.Khdh = khdh AND DATE(a.cdrq) BETWEEN DATE(beginrq) AND DATE(endrq)
    GROUP BY a.xmdh ORDER BY a.xmdh;
END //
DELIMITER ;

-- GetReportQueryYiChang, GetReportQueryYiChangCount: the high or low results (typeValue: the flag,
-- empty for both) of a customer's reports received in a period.
DROP PROCEDURE IF EXISTS proc_QueryYiChang;
DELIMITER //
CREATE PROCEDURE proc_QueryYiChang(IN beginsjrq VARCHAR(30), IN endsjrq VARCHAR(30), IN hospital VARCHAR(20), IN typeValue VARCHAR(10), IN doCount INT)
BEGIN
    CREATE OR REPLACE TEMPORARY TABLE tmp_YiChang AS
    SELECT r.Ybid, r.Brxm, r.Khdh, r.Sjrq, a.xmdh, b.xmmc, a.xmcdz, a.gdbj, a.ckz, a.dw
    FROM braviliareportserver.T_ReportCenter r
    JOIN lis_xmcdz a ON a.yqdh = r.Yqdh AND a.cdrq = r.Cdrq AND a.ybbh = r.Ybbh
    LEFT JOIN xt_xmb b ON b.yqdh = a.yqdh AND b.xmdh = a.xmdh
    WHERE a.gdbj IN ('g', 'bg', 'd', 'bd') AND (IFNULL(typeValue, '') = '' OR a.gdbj = typeValue)
      AND (IFNULL(beginsjrq, '') = '' OR r.Sjrq >= beginsjrq) AND (IFNULL(endsjrq, '') = '' OR r.Sjrq <= endsjrq)
      AND (IFNULL(hospital, '') = '' OR r.Khdh = hospital);
    IF doCount = 1 THEN SELECT COUNT(*) AS allcount FROM tmp_YiChang;
    ELSE SELECT * FROM tmp_YiChang ORDER BY Sjrq DESC, Ybid, xmdh; END IF;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS proc_QueryYiChangCount;
DELIMITER //
CREATE PROCEDURE proc_QueryYiChangCount(IN beginsjrq VARCHAR(30), IN endsjrq VARCHAR(30), IN hospital VARCHAR(20), IN typeValue VARCHAR(10))
BEGIN
    CALL proc_QueryYiChang(beginsjrq, endsjrq, hospital, typeValue, 1);
END //
DELIMITER ;

-- GetReportSelectErrorList, GetReportSelectErrorCount: the applications received with an error
-- (DropdownValue: the error status, reportType: the source type; empty or absent for all).
DROP PROCEDURE IF EXISTS proc_QuerySelectError;
DELIMITER //
CREATE PROCEDURE proc_QuerySelectError(IN ybid VARCHAR(30), IN beginsjrq VARCHAR(30), IN endsjrq VARCHAR(30), IN brxm VARCHAR(50),
    IN hospital VARCHAR(20), IN logid VARCHAR(50), IN DropdownValue VARCHAR(10), IN reportType VARCHAR(10), IN doCount INT)
BEGIN
    CREATE OR REPLACE TEMPORARY TABLE tmp_Error AS
    SELECT a.Barcode, a.PatientName, a.SendDate, a.InspectionProject, a.ErrorStatus, a.SourceType, a.Remark
    FROM lis.FileRecieveInfo a
    WHERE a.ErrorStatus <> 0 AND (IFNULL(DropdownValue, '') = '' OR a.ErrorStatus = DropdownValue)
      AND (IFNULL(reportType, '') = '' OR a.SourceType = reportType)
      AND (IFNULL(ybid, '') = '' OR a.Barcode = ybid)
      AND (IFNULL(beginsjrq, '') = '' OR a.SendDate >= beginsjrq) AND (IFNULL(endsjrq, '') = '' OR a.SendDate <= endsjrq)
      AND (IFNULL(brxm, '') = '' OR a.PatientName LIKE CONCAT(brxm, '%'))
      AND (IFNULL(hospital, '') = '' OR LEFT(a.Barcode, 6) = hospital)
      AND (IFNULL(logid, '') = '' OR fn_LoginSeesCustomer(logid, LEFT(a.Barcode, 6)));
    IF doCount = 1 THEN SELECT COUNT(*) AS allcount FROM tmp_Error;
    ELSE SELECT * FROM tmp_Error ORDER BY SendDate DESC, Barcode; END IF;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS proc_QuerySelectErrorCount;
DELIMITER //
CREATE PROCEDURE proc_QuerySelectErrorCount(IN ybid VARCHAR(30), IN beginsjrq VARCHAR(30), IN endsjrq VARCHAR(30), IN brxm VARCHAR(50),
    IN hospital VARCHAR(20), IN logid VARCHAR(50), IN DropdownValue VARCHAR(10), IN reportType VARCHAR(10))
BEGIN
    CALL proc_QuerySelectError(ybid, beginsjrq, endsjrq, brxm, hospital, logid, DropdownValue, reportType, 1);
END //
DELIMITER ;

-- Report-centre database (appSettings centerConnection and sqlCon).
USE braviliareportserver;

-- The item rows of a result sheet (groupid), and which customers (khdhs "|a|b|") use which sheet.
CREATE TABLE IF NOT EXISTS ItemResultXls (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    groupid VARCHAR(20), xh INT, xmdh VARCHAR(20), xmmc VARCHAR(100)
);
CREATE TABLE IF NOT EXISTS ItemResultXlsClientSource (
    groupid VARCHAR(20) NOT NULL PRIMARY KEY,
    procName VARCHAR(100), khdhs VARCHAR(1000), menuName VARCHAR(50)
);

-- The export fields given to a customer, for the list (type "list") or the Excel export ("excel").
CREATE TABLE IF NOT EXISTS CRMReportDataExportField (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    hoscode VARCHAR(20), type VARCHAR(10), FieldName VARCHAR(50), FieldTitle VARCHAR(50), Sort INT
);

-- GetCRMReportDataExportField.
DROP PROCEDURE IF EXISTS proc_GetCRMReportDataExportField;
DELIMITER //
CREATE PROCEDURE proc_GetCRMReportDataExportField(IN hoscode VARCHAR(20), IN type VARCHAR(10))
BEGIN
    SELECT f.FieldName, f.FieldTitle FROM CRMReportDataExportField f WHERE f.hoscode = hoscode AND f.type = type ORDER BY f.Sort, f.Id;
END //
DELIMITER ;

-- GetReportDataForExcel (and its _Fzbl and _ysxs variants): one page (PageSize 0 or less: all) of a
-- customer's reports, filtered as asked; Flag "count" gives their number. OtherParm is not used.
DROP PROCEDURE IF EXISTS proc_GetReportDataForExcel;
DELIMITER //
CREATE PROCEDURE proc_GetReportDataForExcel(IN CustomerCode VARCHAR(20), IN ReportType VARCHAR(20), IN BeginReceivedDate VARCHAR(30),
    IN EndReceivedDate VARCHAR(30), IN BeginReportDate VARCHAR(30), IN EndReportDate VARCHAR(30), IN txtYbid VARCHAR(30),
    IN txtBrxm VARCHAR(50), IN PageIndex INT, IN PageSize INT, IN Flag VARCHAR(10), IN OtherParm VARCHAR(200))
BEGIN
    DECLARE v_size INT DEFAULT IF(PageSize > 0, PageSize, 2147483647);
    DECLARE v_offset INT DEFAULT IF(PageSize > 0, (GREATEST(PageIndex, 1) - 1) * PageSize, 0);
    CREATE OR REPLACE TEMPORARY TABLE tmp_Excel AS
    SELECT r.Id, r.Ybid, r.Yytm, r.Brxm, r.Brxb, r.Brnl, r.Khdh, r.Sjrq, r.Bgrq, r.ReportType, r.ReportSummary, r.Ybzt
    FROM T_ReportCenter r
    WHERE r.Khdh = CustomerCode AND (IFNULL(ReportType, '') IN ('', '全部') OR r.ReportType = ReportType)
      AND (IFNULL(BeginReceivedDate, '') = '' OR r.Sjrq >= BeginReceivedDate) AND (IFNULL(EndReceivedDate, '') = '' OR r.Sjrq <= EndReceivedDate)
      AND (IFNULL(BeginReportDate, '') = '' OR r.Bgrq >= BeginReportDate) AND (IFNULL(EndReportDate, '') = '' OR r.Bgrq <= EndReportDate)
      AND (IFNULL(txtYbid, '') = '' OR r.Ybid = txtYbid) AND (IFNULL(txtBrxm, '') = '' OR r.Brxm LIKE CONCAT('%', txtBrxm, '%'));
    IF Flag = 'count' THEN SELECT COUNT(*) AS allcount FROM tmp_Excel;
    ELSE SELECT * FROM tmp_Excel ORDER BY Sjrq, Id LIMIT v_size OFFSET v_offset; END IF;
END //
DELIMITER ;

-- GetReportDataForExcel_Fzbl: the molecular pathology reports.
DROP PROCEDURE IF EXISTS proc_GetReportDataForExcel_Fzbl;
DELIMITER //
CREATE PROCEDURE proc_GetReportDataForExcel_Fzbl(IN CustomerCode VARCHAR(20), IN BeginReceivedDate VARCHAR(30), IN EndReceivedDate VARCHAR(30),
    IN BeginReportDate VARCHAR(30), IN EndReportDate VARCHAR(30), IN txtYbid VARCHAR(30), IN txtBrxm VARCHAR(50),
    IN PageIndex INT, IN PageSize INT, IN Flag VARCHAR(10))
BEGIN
    CALL proc_GetReportDataForExcel(CustomerCode, '分子病理', BeginReceivedDate, EndReceivedDate, BeginReportDate, EndReportDate,
        txtYbid, txtBrxm, PageIndex, PageSize, Flag, '');
END //
DELIMITER ;

-- GetReportDataForExcel_ysxs: every report type.
DROP PROCEDURE IF EXISTS proc_GetReportDataForExcel_ysxs_113983;
DELIMITER //
CREATE PROCEDURE proc_GetReportDataForExcel_ysxs_113983(IN CustomerCode VARCHAR(20), IN BeginReceivedDate VARCHAR(30), IN EndReceivedDate VARCHAR(30),
    IN BeginReportDate VARCHAR(30), IN EndReportDate VARCHAR(30), IN txtYbid VARCHAR(30), IN txtBrxm VARCHAR(50),
    IN PageIndex INT, IN PageSize INT, IN Flag VARCHAR(10))
BEGIN
    CALL proc_GetReportDataForExcel(CustomerCode, '', BeginReceivedDate, EndReceivedDate, BeginReportDate, EndReportDate,
        txtYbid, txtBrxm, PageIndex, PageSize, Flag, '');
END //
DELIMITER ;

-- SampleStatistical: the number of a customer's samples received in a period.
DROP PROCEDURE IF EXISTS SP_SampleStatistical;
DELIMITER //
CREATE PROCEDURE SP_SampleStatistical(IN khdh VARCHAR(20), IN beginsjrq VARCHAR(30), IN endsjrq VARCHAR(30))
BEGIN
    SELECT COUNT(DISTINCT r.Ybid) AS ybcount FROM T_ReportCenter r WHERE r.Khdh = khdh AND r.Sjrq BETWEEN beginsjrq AND endsjrq;
END //
DELIMITER ;

-- SampleStatisticalYAM: the number of a customer's samples received in each year and month.
DROP PROCEDURE IF EXISTS SP_SampleStatisticalYAM;
DELIMITER //
CREATE PROCEDURE SP_SampleStatisticalYAM(IN khdh VARCHAR(20))
BEGIN
    SELECT DATE_FORMAT(r.Sjrq, '%Y-%m') AS YearMonth, COUNT(DISTINCT r.Ybid) AS ybcount
    FROM T_ReportCenter r WHERE r.Khdh = khdh GROUP BY YearMonth ORDER BY YearMonth;
END //
DELIMITER ;

-- GetTraceDetailExport, GetTraceDetailExportCount: every step of the samples a login may see,
-- filtered as proc_QueryReportTrace filters.
DROP PROCEDURE IF EXISTS proc_TraceDetailExport;
DELIMITER //
CREATE PROCEDURE proc_TraceDetailExport(IN ybid VARCHAR(30), IN beginsjrq VARCHAR(30), IN endsjrq VARCHAR(30), IN brxm VARCHAR(50),
    IN hospital VARCHAR(20), IN logid VARCHAR(50), IN doCount INT)
BEGIN
    CREATE OR REPLACE TEMPORARY TABLE tmp_Trace AS
    SELECT DISTINCT t.Id, t.Ybid, r.Brxm, r.Khdh, t.TraceTime, t.TraceStep, t.Operator, t.Remark
    FROM T_ReportCenter r JOIN T_ReportTrace t ON t.Ybid = r.Ybid
    WHERE lisdb.fn_LoginSeesCustomer(logid, r.Khdh)
      AND (IFNULL(ybid, '') = '' OR r.Ybid = ybid)
      AND (IFNULL(beginsjrq, '') = '' OR r.Sjrq >= beginsjrq) AND (IFNULL(endsjrq, '') = '' OR r.Sjrq <= endsjrq)
      AND (IFNULL(brxm, '') = '' OR r.Brxm LIKE CONCAT('%', brxm, '%'))
      AND (IFNULL(hospital, '') IN ('', '1@XSD1') OR r.Khdh = hospital);
    IF doCount = 1 THEN SELECT COUNT(*) AS allcount FROM tmp_Trace;
    ELSE SELECT x.Ybid, x.Brxm, x.Khdh, x.TraceTime, x.TraceStep, x.Operator, x.Remark FROM tmp_Trace x ORDER BY x.Ybid, x.TraceTime, x.Id; END IF;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS proc_TraceDetailExportCount;
DELIMITER //
CREATE PROCEDURE proc_TraceDetailExportCount(IN ybid VARCHAR(30), IN beginsjrq VARCHAR(30), IN endsjrq VARCHAR(30), IN brxm VARCHAR(50),
    IN hospital VARCHAR(20), IN logid VARCHAR(50))
BEGIN
    CALL proc_TraceDetailExport(ybid, beginsjrq, endsjrq, brxm, hospital, logid, 1);
END //
DELIMITER ;

-- GetSampleTraceById: the steps of the sample of a report (Id), in time order.
DROP PROCEDURE IF EXISTS Proc_Sample_Processing;
DELIMITER //
CREATE PROCEDURE Proc_Sample_Processing(IN id VARCHAR(20))
BEGIN
    SELECT t.Ybid, t.TraceTime, t.TraceStep, t.Operator, t.Remark
    FROM T_ReportCenter r JOIN T_ReportTrace t ON t.Ybid = r.Ybid WHERE r.Id = id ORDER BY t.TraceTime, t.Id;
END //
DELIMITER ;

-- CRM database (the fixed Accountdb address).
USE braviliacrm;

-- Customers: organization (company), region, frozen state and bill detail template.
CREATE TABLE IF NOT EXISTS Hospital (Code VARCHAR(20) NOT NULL PRIMARY KEY);
ALTER TABLE Hospital
    ADD COLUMN IF NOT EXISTS Name VARCHAR(100),
    ADD COLUMN IF NOT EXISTS Organization VARCHAR(50),
    ADD COLUMN IF NOT EXISTS RegionCode VARCHAR(20),
    ADD COLUMN IF NOT EXISTS FrozenState INT,
    ADD COLUMN IF NOT EXISTS FrozenTime DATETIME,
    ADD COLUMN IF NOT EXISTS InvoiceDetailTemplate VARCHAR(20);

-- GetRegionCodeByHosCode.
CREATE OR REPLACE VIEW v_hospitalregion3 AS SELECT h.Code AS HosCode, h.Name AS HosName, h.RegionCode FROM Hospital h;

-- A customer's monthly bill (MonthCode "2024-03") and its lines, one per item of a sample.
CREATE TABLE IF NOT EXISTS FBill (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Organization VARCHAR(50), MonthCode VARCHAR(10), Hospital VARCHAR(20), InvoiceDetailTemplate VARCHAR(20)
);
CREATE TABLE IF NOT EXISTS FBillDetail (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Organization VARCHAR(50), MonthCode VARCHAR(10), Hospital VARCHAR(20), FeatureType VARCHAR(20),
    Barcode VARCHAR(30), PatientName VARCHAR(50), SampleDate DATETIME, ItemName VARCHAR(100), Amount DECIMAL(12, 2)
);

-- The column titles of a statement of a kind (FeatureType) and form (AccountType 1 detail, 2 summary).
CREATE TABLE IF NOT EXISTS AccountsTitle (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    FeatureType VARCHAR(20), AccountType INT, FieldName VARCHAR(50), Title VARCHAR(50), Sort INT
);

-- Significant positive results to judge, newest JudgeId first (GetJudgeVelraRex).
CREATE TABLE IF NOT EXISTS T_SignificantPositiveJudgeVelraRex (
    JudgeId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Source VARCHAR(20), Remark VARCHAR(200), JudgeValue VARCHAR(200)
);

-- GetAccountStatements (AccountType 1): the bill lines of a customer (Barcode) for a month
-- (SampleDate), of a kind (FeatureType, empty for all).
DROP PROCEDURE IF EXISTS RptAccountsDetail;
DELIMITER //
CREATE PROCEDURE RptAccountsDetail(IN Barcode VARCHAR(20), IN SampleDate VARCHAR(10), IN Organization VARCHAR(50), IN FeatureType VARCHAR(20))
BEGIN
    SELECT d.Barcode, d.PatientName, d.SampleDate, d.ItemName, d.Amount
    FROM FBillDetail d
    WHERE d.Hospital = Barcode AND d.MonthCode = SampleDate AND d.Organization = Organization
      AND (IFNULL(FeatureType, '') = '' OR d.FeatureType = FeatureType)
    ORDER BY d.SampleDate, d.Barcode, d.Id;
END //
DELIMITER ;

-- GetAccountStatements (AccountType 2): the same lines summed by item.
DROP PROCEDURE IF EXISTS RptAccountsGather;
DELIMITER //
CREATE PROCEDURE RptAccountsGather(IN Barcode VARCHAR(20), IN SampleDate VARCHAR(10), IN Organization VARCHAR(50), IN FeatureType VARCHAR(20))
BEGIN
    SELECT d.ItemName, COUNT(*) AS Quantity, SUM(d.Amount) AS Amount
    FROM FBillDetail d
    WHERE d.Hospital = Barcode AND d.MonthCode = SampleDate AND d.Organization = Organization
      AND (IFNULL(FeatureType, '') = '' OR d.FeatureType = FeatureType)
    GROUP BY d.ItemName ORDER BY d.ItemName;
END //
DELIMITER ;

-- GetAccountTitle.
DROP PROCEDURE IF EXISTS RptAccountsTitle;
DELIMITER //
CREATE PROCEDURE RptAccountsTitle(IN FeatureType VARCHAR(20), IN AccountType INT)
BEGIN
    SELECT t.FieldName, t.Title FROM AccountsTitle t WHERE t.FeatureType = FeatureType AND t.AccountType = AccountType ORDER BY t.Sort, t.Id;
END //
DELIMITER ;

-- Dictionary values of the CRM (BaseDDType DBInvoiceDetailTemplate: the bill detail templates).
USE common;
CREATE TABLE IF NOT EXISTS ApplicationDD (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    BaseDDType VARCHAR(50), Value VARCHAR(20), Description VARCHAR(100)
);
