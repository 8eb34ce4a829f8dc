-- LIS database (appSettings Connection).
USE lisdb;

-- Customers (hospitals) and their report-centre logins.
CREATE TABLE IF NOT EXISTS xt_yymc_print (
    dh VARCHAR(20) NOT NULL PRIMARY KEY,
    mc VARCHAR(100),
    LoginName VARCHAR(50),
    Password2 VARCHAR(100),
    lastlogintime DATETIME,
    loginerrortimes INT
);

-- Centre staff logins.
CREATE TABLE IF NOT EXISTS xt_user (
    logid VARCHAR(50) NOT NULL PRIMARY KEY,
    username VARCHAR(50),
    Password2 VARCHAR(100),
    status INT,
    lastlogintime DATETIME,
    loginerrortimes INT
);

-- Announcements.
CREATE TABLE IF NOT EXISTS CM_PubNews (
    NewsID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Title VARCHAR(200),
    AuthorName VARCHAR(50),
    AuthorDept VARCHAR(50),
    PubDate DATETIME,
    ContentFile TEXT,
    AttachFile VARCHAR(200),
    ObjType VARCHAR(2),
    NewsType VARCHAR(10),
    OptionType VARCHAR(10),
    InfoType VARCHAR(10),
    IsDefault INT
);

-- Results: one row per item of a sample (instrument, test date, sample number).
CREATE TABLE IF NOT EXISTS lis_xmcdz (
    yqdh VARCHAR(20) NOT NULL,
    cdrq DATETIME NOT NULL,
    ybbh VARCHAR(20) NOT NULL,
    xmdh VARCHAR(20) NOT NULL,
    xmbh INT,
    xmcdz VARCHAR(100),
    gdbj VARCHAR(10),
    ckz VARCHAR(100),
    dw VARCHAR(20),
    jspd VARCHAR(20),
    PRIMARY KEY (yqdh, cdrq, ybbh, xmdh)
);

-- Items of each instrument.
CREATE TABLE IF NOT EXISTS xt_xmb (
    yqdh VARCHAR(20) NOT NULL,
    xmdh VARCHAR(20) NOT NULL,
    ywmc VARCHAR(50),
    xmmc VARCHAR(100),
    issz VARCHAR(10),
    syff VARCHAR(100),
    sjpp VARCHAR(100),
    PRIMARY KEY (yqdh, xmdh)
);

-- System parameters.
CREATE TABLE IF NOT EXISTS t_parm_info (
    dh VARCHAR(50) NOT NULL,
    lx VARCHAR(50) NOT NULL,
    mc VARCHAR(200),
    PRIMARY KEY (dh, lx)
);

-- Child samples received under a parent barcode.
CREATE TABLE IF NOT EXISTS FileRecieveInfoDetail (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Barcode VARCHAR(30),
    ChildBarcode VARCHAR(30),
    CreateDate DATETIME
);

-- The hospitals a login may choose: a customer login gets its own hospital, a staff login all.
DROP PROCEDURE IF EXISTS rpt_HospitalQuery;
DELIMITER //
CREATE PROCEDURE rpt_HospitalQuery(IN logid VARCHAR(50))
BEGIN
    IF EXISTS (SELECT 1 FROM xt_user u WHERE u.logid = logid) THEN
        SELECT h.dh, h.mc FROM xt_yymc_print h ORDER BY h.dh;
    ELSE
        SELECT h.dh, h.mc FROM xt_yymc_print h WHERE h.dh = logid OR h.LoginName = logid;
    END IF;
END //
DELIMITER ;

-- The results of the sample of one report (T_ReportCenter.Id), in item order, high/low as arrows.
DROP PROCEDURE IF EXISTS proc_YBDetailQueryById_V3;
DELIMITER //
CREATE PROCEDURE proc_YBDetailQueryById_V3(IN id BIGINT)
BEGIN
    SELECT b.ywmc, b.xmmc, a.xmcdz,
           CASE WHEN a.gdbj IN ('g', 'bg') THEN '↑' WHEN a.gdbj IN ('d', 'bd') THEN '↓' WHEN a.gdbj = 'z' THEN '' ELSE a.gdbj END AS gdbj,
           a.ckz, a.dw, b.issz, a.jspd, b.syff, b.sjpp
    FROM braviliareportserver.T_ReportCenter r
    JOIN lis_xmcdz a ON a.yqdh = r.Yqdh AND a.cdrq = r.Cdrq AND a.ybbh = r.Ybbh
    LEFT JOIN xt_xmb b ON b.yqdh = a.yqdh AND b.xmdh = a.xmdh
    WHERE r.Id = id
    ORDER BY a.xmbh;
END //
DELIMITER ;
