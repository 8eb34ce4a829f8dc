-- Report configuration (centre and customer letterheads, report categories), report templates,
-- and the report platform's parameters, sites and download names.

-- LIS database (appSettings Connection).
USE lisdb;

-- Centre letterheads (da_ReportConfig): ybid, the barcode prefix of the centre's samples.
CREATE TABLE IF NOT EXISTS ReportCenterConfig (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ybid VARCHAR(30),
    cnname VARCHAR(100),
    enname VARCHAR(200),
    logoimg VARCHAR(200),
    address VARCHAR(200),
    postcode VARCHAR(20),
    tel VARCHAR(50),
    bltel VARCHAR(50),
    fax VARCHAR(50),
    webnet VARCHAR(100),
    remark1 VARCHAR(500),
    remark2 VARCHAR(500)
);

-- Customer letterheads (da_ReportConfig): each shown flag with its text (tester, checker, approver,
-- sending unit, centre title), and the report type and mode.
CREATE TABLE IF NOT EXISTS ReportCustomerConfig (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    CustomerID VARCHAR(20),
    CHName VARCHAR(100),
    ENName VARCHAR(200),
    isDisjyz BOOLEAN NOT NULL DEFAULT 0,
    jyz VARCHAR(50),
    isDisshz BOOLEAN NOT NULL DEFAULT 0,
    shz VARCHAR(50),
    isDispzr BOOLEAN NOT NULL DEFAULT 0,
    pzr VARCHAR(50),
    isDissjdw BOOLEAN NOT NULL DEFAULT 0,
    sjdw VARCHAR(100),
    isDiscenter BOOLEAN NOT NULL DEFAULT 0,
    center VARCHAR(100),
    reporttype VARCHAR(20),
    reportmode VARCHAR(20)
);

-- The report centre's reports as the LIS connection sees them (ReportTemplateDAL.GetReportType).
CREATE OR REPLACE VIEW T_ReportCenter AS
SELECT Id, ReportType, PDFFileType FROM braviliareportserver.T_ReportCenter;

-- The centre letterheads, filtered by id and barcode prefix and by a part of the name when given
-- (biz_ReportConfig.Get_CenterReportList).
DROP PROCEDURE IF EXISTS proc_getcenterlist;
DELIMITER //
CREATE PROCEDURE proc_getcenterlist(IN id VARCHAR(20), IN ybid VARCHAR(30), IN cnname VARCHAR(100))
BEGIN
    SELECT c.* FROM ReportCenterConfig c
    WHERE (IFNULL(id, '') = '' OR c.id = id)
      AND (IFNULL(ybid, '') = '' OR c.ybid = ybid)
      AND (IFNULL(cnname, '') = '' OR c.cnname LIKE CONCAT('%', cnname, '%'))
    ORDER BY c.id;
END //
DELIMITER ;

-- Adds a centre letterhead (biz_ReportConfig.Add_CenterConfig).
DROP PROCEDURE IF EXISTS proc_CenterConfig_Add;
DELIMITER //
CREATE PROCEDURE proc_CenterConfig_Add(IN ybid VARCHAR(30), IN cnname VARCHAR(100), IN enname VARCHAR(200), IN logoimg VARCHAR(200),
    IN address VARCHAR(200), IN postcode VARCHAR(20), IN tel VARCHAR(50), IN bltel VARCHAR(50), IN fax VARCHAR(50),
    IN webnet VARCHAR(100), IN remark1 VARCHAR(500), IN remark2 VARCHAR(500))
BEGIN
    INSERT INTO ReportCenterConfig (ybid, cnname, enname, logoimg, address, postcode, tel, bltel, fax, webnet, remark1, remark2)
    VALUES (ybid, cnname, enname, logoimg, address, postcode, tel, bltel, fax, webnet, remark1, remark2);
END //
DELIMITER ;

-- Overwrites every field of a centre letterhead (biz_ReportConfig.Edit_CenterConfig).
DROP PROCEDURE IF EXISTS proc_CenterConfig_Edit;
DELIMITER //
CREATE PROCEDURE proc_CenterConfig_Edit(IN id VARCHAR(20), IN ybid VARCHAR(30), IN cnname VARCHAR(100), IN enname VARCHAR(200),
    IN logoimg VARCHAR(200), IN address VARCHAR(200), IN postcode VARCHAR(20), IN tel VARCHAR(50), IN bltel VARCHAR(50),
    IN fax VARCHAR(50), IN webnet VARCHAR(100), IN remark1 VARCHAR(500), IN remark2 VARCHAR(500))
BEGIN
    UPDATE ReportCenterConfig c SET c.ybid = ybid, c.cnname = cnname, c.enname = enname, c.logoimg = logoimg,
        c.address = address, c.postcode = postcode, c.tel = tel, c.bltel = bltel, c.fax = fax, c.webnet = webnet,
        c.remark1 = remark1, c.remark2 = remark2
    WHERE c.id = id;
END //
DELIMITER ;

-- Deletes a centre letterhead (biz_ReportConfig.Del_CenterConfig).
DROP PROCEDURE IF EXISTS proc_CenterConfig_Del;
DELIMITER //
CREATE PROCEDURE proc_CenterConfig_Del(IN id VARCHAR(20))
BEGIN
    DELETE FROM ReportCenterConfig WHERE ReportCenterConfig.id = id;
END //
DELIMITER ;

-- The customer letterheads, filtered by id and customer code and by a part of the name when given
-- (biz_ReportConfig.Get_CustomerList).
DROP PROCEDURE IF EXISTS proc_Get_Customerlist;
DELIMITER //
CREATE PROCEDURE proc_Get_Customerlist(IN id VARCHAR(20), IN CustomerID VARCHAR(20), IN CHName VARCHAR(100))
BEGIN
    SELECT c.* FROM ReportCustomerConfig c
    WHERE (IFNULL(id, '') = '' OR c.id = id)
      AND (IFNULL(CustomerID, '') = '' OR c.CustomerID = CustomerID)
      AND (IFNULL(CHName, '') = '' OR c.CHName LIKE CONCAT('%', CHName, '%'))
    ORDER BY c.id;
END //
DELIMITER ;

-- Adds a customer letterhead (biz_ReportConfig.Add_CustomerConfig).
DROP PROCEDURE IF EXISTS proc_CustomerConfig_Add;
DELIMITER //
CREATE PROCEDURE proc_CustomerConfig_Add(IN custid VARCHAR(20), IN cnname VARCHAR(100), IN enname VARCHAR(200),
    IN isDisjyz BOOLEAN, IN jyz VARCHAR(50), IN isDisshz BOOLEAN, IN shz VARCHAR(50), IN isDispzr BOOLEAN, IN pzr VARCHAR(50),
    IN isDissjdw BOOLEAN, IN sjdw VARCHAR(100), IN isDiscenter BOOLEAN, IN center VARCHAR(100),
    IN reporttype VARCHAR(20), IN reportmode VARCHAR(20))
BEGIN
    INSERT INTO ReportCustomerConfig (CustomerID, CHName, ENName, isDisjyz, jyz, isDisshz, shz, isDispzr, pzr,
        isDissjdw, sjdw, isDiscenter, center, reporttype, reportmode)
    VALUES (custid, cnname, enname, isDisjyz, jyz, isDisshz, shz, isDispzr, pzr, isDissjdw, sjdw, isDiscenter, center,
        reporttype, reportmode);
END //
DELIMITER ;

-- Overwrites a customer letterhead but its report type and mode (biz_ReportConfig.Edit_CustomerConfig).
DROP PROCEDURE IF EXISTS proc_CustomerConfig_Edit;
DELIMITER //
CREATE PROCEDURE proc_CustomerConfig_Edit(IN id VARCHAR(20), IN custid VARCHAR(20), IN cnname VARCHAR(100), IN enname VARCHAR(200),
    IN isDisjyz BOOLEAN, IN jyz VARCHAR(50), IN isDisshz BOOLEAN, IN shz VARCHAR(50), IN isDispzr BOOLEAN, IN pzr VARCHAR(50),
    IN isDissjdw BOOLEAN, IN sjdw VARCHAR(100), IN isDiscenter BOOLEAN, IN center VARCHAR(100))
BEGIN
    UPDATE ReportCustomerConfig c SET c.CustomerID = custid, c.CHName = cnname, c.ENName = enname,
        c.isDisjyz = isDisjyz, c.jyz = jyz, c.isDisshz = isDisshz, c.shz = shz, c.isDispzr = isDispzr, c.pzr = pzr,
        c.isDissjdw = isDissjdw, c.sjdw = sjdw, c.isDiscenter = isDiscenter, c.center = center
    WHERE c.id = id;
END //
DELIMITER ;

-- Deletes a customer letterhead (biz_ReportConfig.Del_CustomerConfig).
DROP PROCEDURE IF EXISTS proc_CustomerConfig_Del;
DELIMITER //
CREATE PROCEDURE proc_CustomerConfig_Del(IN id VARCHAR(20))
BEGIN
    DELETE FROM ReportCustomerConfig WHERE ReportCustomerConfig.id = id;
END //
DELIMITER ;

-- Report-centre database (appSettings centerConnection).
USE braviliareportserver;

-- Report templates (ReportTemplateBiz).
CREATE TABLE IF NOT EXISTS T_ReportTemplate (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    TemplateName VARCHAR(100),
    TemplateType VARCHAR(20),
    Parameter VARCHAR(500),
    TemplatePath VARCHAR(200),
    PageType VARCHAR(20),
    BeLong VARCHAR(50),
    bglx VARCHAR(50)
);

-- Report layouts by report type (Group1), item type and language (XmType, XmChildType) and the
-- customers listed in Khdh (ReportWebBiz.GetReportTemplate).
CREATE TABLE IF NOT EXISTS ReportTemplate (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Group1 VARCHAR(50),
    XmType VARCHAR(50),
    XmChildType VARCHAR(50),
    Khdh VARCHAR(500),
    FileName VARCHAR(200)
);

-- The servers that print reports; status 1 in use (ReportWebBiz.GetReportSiteInfo).
CREATE TABLE IF NOT EXISTS ReportSiteInfo (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SiteName VARCHAR(100),
    SiteUrl VARCHAR(200),
    status INT NOT NULL DEFAULT 1
);

-- Names of downloaded report files for the customers (",A,B," or 默认) and apply types (",1,2,")
-- listed; status 1 in use (ReportWebBiz.GetReportDownFile).
CREATE TABLE IF NOT EXISTS ReportDownFile (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Khdh VARCHAR(500),
    applyType VARCHAR(50),
    FileName VARCHAR(200),
    status INT NOT NULL DEFAULT 1
);

-- The report categories, centre letterheads and the customers of each category
-- (BraviliaConfigDAL.GetReportConfig).
DROP PROCEDURE IF EXISTS proc_ReportConfig;
DELIMITER //
CREATE PROCEDURE proc_ReportConfig()
BEGIN
    SELECT Id, CateId, ReportName, BraviliaArea, TeportRepx, ReportCode, CustomerTitle, CustomJyys, CustomShys, CustomPzr,
           IsShowCenterTitle, IsShowSignature, IsShowPZR, IsShowSJHosp, LogoImg, LeftImg, blIsShow
    FROM T_ReportCate ORDER BY Id;
    SELECT BraviliaName, Hospital, TitleEnName, LogImgUrl, Address, Zipcode, Tel, Fax, SiteUrl, RptRmk1, RptRmk2, Bltel
    FROM T_ReportConfig ORDER BY BraviliaName;
    SELECT Id, CateId, Khdh FROM T_ReportConn ORDER BY Id;
    SELECT Id, CateId, Khdh FROM T_ReportOut ORDER BY Id;
END //
DELIMITER ;
