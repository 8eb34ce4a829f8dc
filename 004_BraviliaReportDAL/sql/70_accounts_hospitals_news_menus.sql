-- What the business layer's account, hospital, news and notice, and menu calls read and write.

-- LIS database (appSettings Connection).
USE lisdb;

-- A customer's encrypted password (password), delivery (psfs) and print (printfs) ways and English
-- name (ywmc); a centre user's encrypted password (UserBiz, ReportWebBiz.WLHospital, GetHospitalList).
ALTER TABLE xt_yymc_print
    ADD COLUMN IF NOT EXISTS password VARCHAR(100),
    ADD COLUMN IF NOT EXISTS psfs VARCHAR(10),
    ADD COLUMN IF NOT EXISTS printfs VARCHAR(10),
    ADD COLUMN IF NOT EXISTS ywmc VARCHAR(100);
ALTER TABLE xt_user ADD COLUMN IF NOT EXISTS password VARCHAR(100);

-- Outside hospitals by full name, with their short names (GeReportOutHospital).
CREATE TABLE IF NOT EXISTS f_outhosiptal (
    hosiptalname VARCHAR(100) NOT NULL PRIMARY KEY,
    nameab VARCHAR(50)
);

-- The kinds of information of each news type (CMInfo.GetInfoType, HospitalWebBiz.GetAllTypeList).
CREATE TABLE IF NOT EXISTS CM_InfoType (
    InfoType VARCHAR(10) NOT NULL PRIMARY KEY,
    InfoTypeName VARCHAR(50),
    NewsType VARCHAR(10)
);

-- The logins (customers by login name, active centre users by id) with their encrypted password and
-- the user row a log-in gives, as proc_LoginQuery gives it (proc_LoginQueryNew, _Admin).
CREATE OR REPLACE VIEW v_LoginUser AS
SELECT h.LoginName AS Loginid, h.password, h.dh AS logid, h.mc AS username, '客户' AS type, '客户' AS rolename, '客户' AS roletype
FROM xt_yymc_print h
UNION ALL
SELECT u.logid, u.password, u.logid, u.username, '中心', '中心用户', '中心' FROM xt_user u WHERE u.status IN (0, 2);

-- ReportWebBiz.ChangeUserPwd: sets the password of a centre user, else of a customer login.
DROP PROCEDURE IF EXISTS proc_PasswordModify;
DELIMITER //
CREATE PROCEDURE proc_PasswordModify(IN Password VARCHAR(100), IN Loginid VARCHAR(50))
BEGIN
    IF EXISTS (SELECT 1 FROM xt_user u WHERE u.logid = Loginid) THEN
        UPDATE xt_user u SET u.Password2 = Password WHERE u.logid = Loginid;
    ELSE
        UPDATE xt_yymc_print h SET h.Password2 = Password WHERE h.LoginName = Loginid;
    END IF;
END //
DELIMITER ;

-- CMInfo.GetPubNewsQueryByType, GetReportDefaultNewsData: the news of a type published in a period
-- (of one kind when given) for a login, newest first: ObjType '00' is for all, '02' for customers
-- (six-character codes), '01' for the centre's users.
DROP PROCEDURE IF EXISTS cm_PubNewsQuery;
DELIMITER //
CREATE PROCEDURE cm_PubNewsQuery(IN logid VARCHAR(50), IN BeginDate VARCHAR(30), IN EndDate VARCHAR(30), IN NewsType VARCHAR(10), IN InfoType VARCHAR(10))
BEGIN
    SELECT n.* FROM CM_PubNews n
    WHERE n.PubDate BETWEEN BeginDate AND EndDate AND n.NewsType = NewsType
      AND n.ObjType IN ('00', IF(CHAR_LENGTH(TRIM(logid)) = 6, '02', '01'))
      AND (IFNULL(InfoType, '') = '' OR n.InfoType = InfoType)
    ORDER BY n.NewsID DESC;
END //
DELIMITER ;

-- CMInfo.GetInfo: one news item.
DROP PROCEDURE IF EXISTS cm_PubNewsDetailQuery;
DELIMITER //
CREATE PROCEDURE cm_PubNewsDetailQuery(IN NewsID INT)
BEGIN
    SELECT n.* FROM CM_PubNews n WHERE n.NewsID = NewsID;
END //
DELIMITER ;

-- CMInfo.DeleteInfo.
DROP PROCEDURE IF EXISTS cm_PubNewsDelete;
DELIMITER //
CREATE PROCEDURE cm_PubNewsDelete(IN NewsID INT)
BEGIN
    DELETE FROM CM_PubNews WHERE CM_PubNews.NewsID = NewsID;
END //
DELIMITER ;

-- CMInfo.SaveInfo: adds a news item (NewsID empty or 0), else changes it.
DROP PROCEDURE IF EXISTS cm_PubNewsSave_New;
DELIMITER //
CREATE PROCEDURE cm_PubNewsSave_New(IN Title VARCHAR(200), IN AuthorName VARCHAR(50), IN AuthorDept VARCHAR(50), IN PubDate VARCHAR(30),
    IN ContentFile TEXT, IN AttachFile VARCHAR(200), IN ObjType VARCHAR(2), IN NewsType VARCHAR(10), IN OptionType VARCHAR(10),
    IN NewsID VARCHAR(20), IN InfoType VARCHAR(10), IN IsDefault VARCHAR(5))
BEGIN
    IF IFNULL(NewsID, '') IN ('', '0') THEN
        INSERT INTO CM_PubNews (Title, AuthorName, AuthorDept, PubDate, ContentFile, AttachFile, ObjType, NewsType, OptionType, InfoType, IsDefault)
        VALUES (Title, AuthorName, AuthorDept, PubDate, ContentFile, AttachFile, ObjType, NewsType, OptionType, InfoType, NULLIF(IsDefault, ''));
    ELSE
        UPDATE CM_PubNews n SET n.Title = Title, n.AuthorName = AuthorName, n.AuthorDept = AuthorDept, n.PubDate = PubDate,
            n.ContentFile = ContentFile, n.AttachFile = AttachFile, n.ObjType = ObjType, n.NewsType = NewsType,
            n.OptionType = OptionType, n.InfoType = InfoType, n.IsDefault = NULLIF(IsDefault, '')
        WHERE n.NewsID = NewsID;
    END IF;
END //
DELIMITER ;

-- HospitalWebBiz.GetAllNoticeList: every notice, newest first, with the name of its kind.
DROP PROCEDURE IF EXISTS rpt_NoticeQuery;
DELIMITER //
CREATE PROCEDURE rpt_NoticeQuery()
BEGIN
    SELECT n.NewsID, n.Title, n.AuthorName, n.PubDate, n.ContentFile, n.InfoType, t.InfoTypeName
    FROM CM_PubNews n LEFT JOIN CM_InfoType t ON t.InfoType = n.InfoType
    ORDER BY n.NewsID DESC;
END //
DELIMITER ;

-- HospitalWebBiz.GetAllTypeList.
DROP PROCEDURE IF EXISTS rpt_TypeQuery;
DELIMITER //
CREATE PROCEDURE rpt_TypeQuery()
BEGIN
    SELECT t.InfoType, t.InfoTypeName, t.NewsType FROM CM_InfoType t ORDER BY t.InfoType;
END //
DELIMITER ;

-- HospitalWebBiz.InsertNotice: a notice for all (ObjType '00').
DROP PROCEDURE IF EXISTS InsertNotice;
DELIMITER //
CREATE PROCEDURE InsertNotice(IN AuthorName VARCHAR(50), IN PubDate DATETIME, IN Title VARCHAR(200), IN ContentFile TEXT, IN InfoType VARCHAR(10))
BEGIN
    INSERT INTO CM_PubNews (AuthorName, PubDate, Title, ContentFile, InfoType, ObjType) VALUES (AuthorName, PubDate, Title, ContentFile, InfoType, '00');
END //
DELIMITER ;

-- HospitalWebBiz.UpdateNotice.
DROP PROCEDURE IF EXISTS UpdateNotice;
DELIMITER //
CREATE PROCEDURE UpdateNotice(IN NewsID INT, IN AuthorName VARCHAR(50), IN PubDate DATETIME, IN Title VARCHAR(200), IN ContentFile TEXT, IN InfoType VARCHAR(10))
BEGIN
    UPDATE CM_PubNews n SET n.AuthorName = AuthorName, n.PubDate = PubDate, n.Title = Title, n.ContentFile = ContentFile, n.InfoType = InfoType
    WHERE n.NewsID = NewsID;
END //
DELIMITER ;

-- Report-centre database (appSettings centerConnection and sqlCon).
USE braviliareportserver;

-- Report accounts (AccountType 1: the report centre's; UserType 2: a customer's) and the customers
-- each may see (UserBiz.GetReportUser, GetAccountUserType, StorePermission.GetDataPermission).
CREATE TABLE IF NOT EXISTS T_ReportUsers (
    UserId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    UserAccount VARCHAR(50),
    AccountType INT,
    UserType INT,
    UserName VARCHAR(50),
    Enabled INT,
    sourcepassword VARCHAR(100),
    changepassworddate DATETIME,
    EmployeType INT,
    lastlogintime DATETIME,
    loginerrortimes INT,
    Email VARCHAR(100)
);

CREATE TABLE IF NOT EXISTS T_ReportCustomerUser (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    T_ReportUsers_UserId INT,
    CustomerCode VARCHAR(20),
    CustomerName VARCHAR(100)
);

-- The report settings of a customer per report type (its first two characters), kept as the text
-- the callers send (HospitalWebBiz, HospitalBiz.LoadReportHospital).
CREATE TABLE IF NOT EXISTS Hospital (
    Code VARCHAR(20) NOT NULL,
    ReportType VARCHAR(2) NOT NULL,
    Name VARCHAR(100), NameAB VARCHAR(50), Address VARCHAR(200), Doctor VARCHAR(50), Phone VARCHAR(30),
    ConfigColumn VARCHAR(200), SpecialClaim VARCHAR(200), CustomerType VARCHAR(10), Status VARCHAR(10),
    OperationUser VARCHAR(50), SampleUser VARCHAR(50), LoginUser VARCHAR(50), LoginPass VARCHAR(100),
    LogisticsType VARCHAR(10), HeaderType VARCHAR(10), UseHospitalDept VARCHAR(10), UseHospitalCode VARCHAR(10),
    PrintCopy VARCHAR(10), CanPrintReport VARCHAR(10), Network VARCHAR(50), IsAutoFax VARCHAR(10), FaxTime VARCHAR(30),
    FaxCode VARCHAR(30), FaxPhone VARCHAR(30), MergePrint VARCHAR(10), MergePrintT VARCHAR(10), CodeT VARCHAR(20),
    ReportHeader VARCHAR(200), ReportFooter VARCHAR(200), ReportTitle VARCHAR(200), Signature VARCHAR(10),
    UseAuditSignature VARCHAR(10), Remark VARCHAR(200), REF1 VARCHAR(100), REF2 VARCHAR(100), REF3 VARCHAR(100),
    REF4 VARCHAR(100), REF5 VARCHAR(100), Organization VARCHAR(50), TctVer VARCHAR(20), BlVer VARCHAR(20),
    ShowHospital VARCHAR(10), ShowPzr VARCHAR(10), ShowJyys VARCHAR(10), ShowShys VARCHAR(10), ReportHint VARCHAR(200),
    PRIMARY KEY (Code, ReportType)
);

-- The menus of the report site by direction, in order, and the buttons of each menu
-- (ReportWebBiz.GetReportMenus, GetReportButtons).
CREATE TABLE IF NOT EXISTS ReportMenu (
    MenuId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    MenuName VARCHAR(50),
    MenuUrl VARCHAR(200),
    Direction VARCHAR(2),
    MenuSort INT,
    status INT
);

CREATE TABLE IF NOT EXISTS ReportButton (
    ButtonId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    menuid VARCHAR(20),
    ButtonName VARCHAR(50),
    ButtonSort INT,
    status INT
);

-- UserBiz.UserLoginByEncrypt: the user row of a login and its encrypted password.
DROP PROCEDURE IF EXISTS proc_LoginQueryNew;
DELIMITER //
CREATE PROCEDURE proc_LoginQueryNew(IN Loginid VARCHAR(50), IN Password VARCHAR(100))
BEGIN
    SELECT v.logid, v.username, v.type, v.rolename, v.roletype FROM lisdb.v_LoginUser v WHERE v.Loginid = Loginid AND v.password = Password LIMIT 1;
END //
DELIMITER ;

-- UserBiz.UserLogin(logid): the user row of a login, without its password.
DROP PROCEDURE IF EXISTS proc_LoginQueryNew_Admin;
DELIMITER //
CREATE PROCEDURE proc_LoginQueryNew_Admin(IN Loginid VARCHAR(50))
BEGIN
    SELECT v.logid, v.username, v.type, v.rolename, v.roletype FROM lisdb.v_LoginUser v WHERE v.Loginid = Loginid LIMIT 1;
END //
DELIMITER ;

-- ReportWebBiz.ChangeUserPwdByEncrypt: sets the encrypted password of a centre user, else of a
-- customer login.
DROP PROCEDURE IF EXISTS proc_PasswordModifyNew;
DELIMITER //
CREATE PROCEDURE proc_PasswordModifyNew(IN Password VARCHAR(100), IN Loginid VARCHAR(50))
BEGIN
    IF EXISTS (SELECT 1 FROM lisdb.xt_user u WHERE u.logid = Loginid) THEN
        UPDATE lisdb.xt_user u SET u.password = Password WHERE u.logid = Loginid;
    ELSE
        UPDATE lisdb.xt_yymc_print h SET h.password = Password WHERE h.LoginName = Loginid;
    END IF;
END //
DELIMITER ;

-- HospitalWebBiz.UpdateHospital: saves the settings of a customer (all its report types).
DROP PROCEDURE IF EXISTS rpt_UpdateHospital;
DELIMITER //
CREATE PROCEDURE rpt_UpdateHospital(IN Code VARCHAR(20), IN Name VARCHAR(100), IN NameAB VARCHAR(50), IN Address VARCHAR(200),
    IN Doctor VARCHAR(50), IN Phone VARCHAR(30), IN ConfigColumn VARCHAR(200), IN SpecialClaim VARCHAR(200), IN CustomerType VARCHAR(10),
    IN Status VARCHAR(10), IN OperationUser VARCHAR(50), IN SampleUser VARCHAR(50), IN LoginUser VARCHAR(50), IN LoginPass VARCHAR(100),
    IN LogisticsType VARCHAR(10), IN HeaderType VARCHAR(10), IN UseHospitalDept VARCHAR(10), IN UseHospitalCode VARCHAR(10),
    IN PrintCopy VARCHAR(10), IN CanPrintReport VARCHAR(10), IN Network VARCHAR(50), IN IsAutoFax VARCHAR(10), IN FaxTime VARCHAR(30),
    IN FaxCode VARCHAR(30), IN FaxPhone VARCHAR(30), IN MergePrint VARCHAR(10), IN MergePrintT VARCHAR(10), IN CodeT VARCHAR(20),
    IN ReportHeader VARCHAR(200), IN ReportFooter VARCHAR(200), IN ReportTitle VARCHAR(200), IN Signature VARCHAR(10),
    IN UseAuditSignature VARCHAR(10), IN Remark VARCHAR(200), IN REF1 VARCHAR(100), IN REF2 VARCHAR(100), IN REF3 VARCHAR(100),
    IN REF4 VARCHAR(100), IN REF5 VARCHAR(100), IN Organization VARCHAR(50), IN TctVer VARCHAR(20), IN BlVer VARCHAR(20),
    IN ShowHospital VARCHAR(10), IN ShowPzr VARCHAR(10), IN ShowJyys VARCHAR(10), IN ShowShys VARCHAR(10), IN ReportHint VARCHAR(200))
BEGIN
    UPDATE Hospital h SET h.Name = Name, h.NameAB = NameAB, h.Address = Address, h.Doctor = Doctor, h.Phone = Phone,
        h.ConfigColumn = ConfigColumn, h.SpecialClaim = SpecialClaim, h.CustomerType = CustomerType, h.Status = Status,
        h.OperationUser = OperationUser, h.SampleUser = SampleUser, h.LoginUser = LoginUser, h.LoginPass = LoginPass,
        h.LogisticsType = LogisticsType, h.HeaderType = HeaderType, h.UseHospitalDept = UseHospitalDept, h.UseHospitalCode = UseHospitalCode,
        h.PrintCopy = PrintCopy, h.CanPrintReport = CanPrintReport, h.Network = Network, h.IsAutoFax = IsAutoFax, h.FaxTime = FaxTime,
        h.FaxCode = FaxCode, h.FaxPhone = FaxPhone, h.MergePrint = MergePrint, h.MergePrintT = MergePrintT, h.CodeT = CodeT,
        h.ReportHeader = ReportHeader, h.ReportFooter = ReportFooter, h.ReportTitle = ReportTitle, h.Signature = Signature,
        h.UseAuditSignature = UseAuditSignature, h.Remark = Remark, h.REF1 = REF1, h.REF2 = REF2, h.REF3 = REF3, h.REF4 = REF4,
        h.REF5 = REF5, h.Organization = Organization, h.TctVer = TctVer, h.BlVer = BlVer, h.ShowHospital = ShowHospital,
        h.ShowPzr = ShowPzr, h.ShowJyys = ShowJyys, h.ShowShys = ShowShys, h.ReportHint = ReportHint
    WHERE h.Code = Code;
END //
DELIMITER ;
