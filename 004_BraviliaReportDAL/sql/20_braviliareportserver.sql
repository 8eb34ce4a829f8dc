-- Report-centre database (appSettings centerConnection).
USE braviliareportserver;

-- One row per report of a sample.
CREATE TABLE IF NOT EXISTS T_ReportCenter (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Source VARCHAR(20),
    Khdh VARCHAR(20),
    Ybid VARCHAR(30),
    Yytm VARCHAR(30),
    Brxm VARCHAR(50),
    Yqdh VARCHAR(20),
    Cdrq DATETIME,
    Ybbh VARCHAR(20),
    Sjrq DATETIME,
    Bgrq DATETIME,
    Ybzt VARCHAR(5),
    ReportType VARCHAR(20),
    ReportSummary VARCHAR(200),
    web INT,
    IsReport INT
);
