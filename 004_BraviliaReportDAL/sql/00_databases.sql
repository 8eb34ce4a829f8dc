-- The databases the code names (SQL Server names, lower case here) and the application's login.
CREATE DATABASE IF NOT EXISTS lisdb CHARACTER SET utf8mb4;
CREATE DATABASE IF NOT EXISTS braviliareportserver CHARACTER SET utf8mb4;
CREATE DATABASE IF NOT EXISTS lis CHARACTER SET utf8mb4;
CREATE DATABASE IF NOT EXISTS lissampledb CHARACTER SET utf8mb4;
CREATE DATABASE IF NOT EXISTS braviliacrm CHARACTER SET utf8mb4;
CREATE DATABASE IF NOT EXISTS blsjk CHARACTER SET utf8mb4;

CREATE USER IF NOT EXISTS 'report'@'127.0.0.1' IDENTIFIED BY 'report';
CREATE USER IF NOT EXISTS 'report'@'localhost' IDENTIFIED BY 'report';
GRANT SELECT, INSERT, UPDATE, DELETE, EXECUTE ON lisdb.* TO 'report'@'127.0.0.1', 'report'@'localhost';
GRANT SELECT, INSERT, UPDATE, DELETE, EXECUTE ON braviliareportserver.* TO 'report'@'127.0.0.1', 'report'@'localhost';
GRANT SELECT, INSERT, UPDATE, DELETE, EXECUTE ON lis.* TO 'report'@'127.0.0.1', 'report'@'localhost';
GRANT SELECT, INSERT, UPDATE, DELETE, EXECUTE ON lissampledb.* TO 'report'@'127.0.0.1', 'report'@'localhost';
GRANT SELECT, INSERT, UPDATE, DELETE, EXECUTE ON braviliacrm.* TO 'report'@'127.0.0.1', 'report'@'localhost';
GRANT SELECT, INSERT, UPDATE, DELETE, EXECUTE ON blsjk.* TO 'report'@'127.0.0.1', 'report'@'localhost';
