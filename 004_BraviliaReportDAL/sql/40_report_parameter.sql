-- Report-centre database (appSettings centerConnection).
USE braviliareportserver;

-- The report platform's own parameters: a value per key within a group, for the apply sources listed
-- in ApplySource (",1,2,"); Status '1' is in force.
CREATE TABLE IF NOT EXISTS ReportParameter (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Group1 VARCHAR(50),
    ReportKey VARCHAR(100),
    ReportValue VARCHAR(500),
    ApplySource VARCHAR(50),
    Status VARCHAR(2)
);
