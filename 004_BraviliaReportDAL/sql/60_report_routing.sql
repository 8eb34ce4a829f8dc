-- What the report routing reads beyond the routine reports: the report configuration of the
-- Report/ReportConfig variants (letterheads and layouts from the database) and the COVID RNA report.

-- Report-centre database (appSettings centerConnection).
USE braviliareportserver;

-- Report categories (ReportConfig/*Report, ReadXml.ReadRptConfig): a branch's (BraviliaArea) report
-- of a name (ReportName) and code (ReportCode, the bglx) with its layout file under RptPath
-- (TeportRepx) and what its sheet shows; a customer's row has ReportName = its customer code and
-- CateId = the Id of the branch's category.
CREATE TABLE IF NOT EXISTS T_ReportCate (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    CateId INT NOT NULL DEFAULT 0,
    ReportName VARCHAR(50),
    BraviliaArea VARCHAR(20),
    TeportRepx VARCHAR(200),
    ReportCode VARCHAR(50),
    CustomerTitle VARCHAR(100),
    CustomJyys VARCHAR(50),
    CustomShys VARCHAR(50),
    CustomPzr VARCHAR(50),
    IsShowCenterTitle BOOLEAN NOT NULL DEFAULT 1,
    IsShowSignature BOOLEAN NOT NULL DEFAULT 1,
    IsShowPZR BOOLEAN NOT NULL DEFAULT 1,
    IsShowSJHosp BOOLEAN NOT NULL DEFAULT 1,
    LogoImg BOOLEAN NOT NULL DEFAULT 1,
    LeftImg BOOLEAN NOT NULL DEFAULT 0,
    blIsShow BOOLEAN NOT NULL DEFAULT 0
);

-- The letterhead of a branch (BraviliaName) or of a customer code.
CREATE TABLE IF NOT EXISTS T_ReportConfig (
    BraviliaName VARCHAR(50) NOT NULL PRIMARY KEY,
    Hospital VARCHAR(100),
    TitleEnName VARCHAR(200),
    LogImgUrl VARCHAR(200),
    Address VARCHAR(200),
    Zipcode VARCHAR(20),
    Tel VARCHAR(50),
    Fax VARCHAR(50),
    SiteUrl VARCHAR(100),
    RptRmk1 VARCHAR(500),
    RptRmk2 VARCHAR(500),
    Bltel VARCHAR(50)
);

-- The customers whose reports take a category's layouts, and those kept out of it.
CREATE TABLE IF NOT EXISTS T_ReportConn (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    CateId INT,
    Khdh VARCHAR(20)
);
CREATE TABLE IF NOT EXISTS T_ReportOut (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    CateId INT,
    Khdh VARCHAR(20)
);

-- The centre's letterhead and routine report layout of 杭州, the branch the variants are made for.
INSERT IGNORE INTO T_ReportConfig (BraviliaName, Hospital, TitleEnName, Address, Zipcode, Tel, Fax, SiteUrl)
VALUES ('杭州', '示例医学检验中心', 'Example Medical Laboratory Center', '示例市示例路1号', '310000', '电话：0571-00000000', '传真：0571-00000001', 'www.labreports.example');
INSERT INTO T_ReportCate (ReportName, BraviliaArea, TeportRepx)
SELECT '常规报告', '杭州', 'rptCGRoutineA4.repx' FROM DUAL
WHERE NOT EXISTS (SELECT 1 FROM T_ReportCate WHERE ReportName = '常规报告' AND BraviliaArea = '杭州');

-- The report configuration (BraviliaConfigDAL.GetReportConfig into DSReportConfig): categories,
-- letterheads, the customers of each category and those kept out.
DROP PROCEDURE IF EXISTS proc_ReportConfig;
DELIMITER //
CREATE PROCEDURE proc_ReportConfig()
BEGIN
    SELECT * FROM T_ReportCate ORDER BY Id;
    SELECT * FROM T_ReportConfig ORDER BY BraviliaName;
    SELECT * FROM T_ReportConn ORDER BY Id;
    SELECT * FROM T_ReportOut ORDER BY Id;
END //
DELIMITER ;

-- LIS database (appSettings Connection).
USE lisdb;

-- The COVID RNA report's parameters (ClinicalXGRNAReport, lx 新冠报告V2): bgd_bz Y (or empty) adds
-- the single-sample note to every report but those of the customers listed "(code)" in
-- bgd_bz_hide; another value adds it only to those listed in bgd_bz_show.
INSERT IGNORE INTO t_parm_info (dh, lx, mc)
VALUES ('bgd_bz', '新冠报告V2', 'Y'), ('bgd_bz_hide', '新冠报告V2', ''), ('bgd_bz_show', '新冠报告V2', '');
