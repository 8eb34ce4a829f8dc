-- Example data for trying the programs by hand (not loaded by load.sh): a customer login
-- demo/demo, a device, two samples with three routine reports issued today, their results,
-- their trace and one news item. Load: mysql < 004_BraviliaReportDAL/sql/demo/demo.sql
USE lisdb;
DELETE FROM xt_yymc_print WHERE dh = 'D90001';
DELETE FROM lis_ybxx WHERE ybid LIKE 'D9%';
DELETE FROM lis_xmcdz WHERE yqdh LIKE 'D9%';
DELETE FROM xt_xmb WHERE yqdh LIKE 'D9%';
DELETE FROM t_parm_info WHERE dh LIKE 'D9%';
INSERT INTO xt_yymc_print (dh, mc, LoginName, Password2) VALUES ('D90001', '示例第一医院', 'demo', 'demo');
INSERT INTO t_parm_info (dh, lx, mc) VALUES ('D9YQ', '仪器代号', '生化分析仪');
INSERT INTO lis_ybxx (yqdh, cdrq, ybbh, ybid, brxm, brxb, brnl, nllx, bblx, sjys, cyrq, bgrq) VALUES
    ('D9yq', CURDATE(), '1', 'D90001000001', '王小明', '男', '36', '岁', '血清', '张医生', CURDATE(), NOW()),
    ('D9mz', CURDATE(), '1', 'D90001000001', '王小明', '男', '36', '岁', '血清', '张医生', CURDATE(), NOW()),
    ('D9yq', CURDATE(), '2', 'D90001000002', '李小红', '女', '29', '岁', '血清', '刘医生', CURDATE(), NOW());
INSERT INTO xt_xmb (yqdh, xmdh, ywmc, xmmc) VALUES
    ('D9yq', 'GLU', 'GLU', '葡萄糖'), ('D9yq', 'ALT', 'ALT', '谷丙转氨酶'), ('D9mz', 'HBsAg', 'HBsAg', '乙肝表面抗原');
INSERT INTO lis_xmcdz (yqdh, cdrq, ybbh, xmdh, xmbh, xmcdz, gdbj, ckz, dw) VALUES
    ('D9yq', CURDATE(), '1', 'GLU', 1, '7.8', '↑', '3.9-6.1', 'mmol/L'),
    ('D9yq', CURDATE(), '1', 'ALT', 2, '20', '', '0-40', 'U/L'),
    ('D9mz', CURDATE(), '1', 'HBsAg', 1, '0.02', '', '0-0.05', 'IU/mL'),
    ('D9yq', CURDATE(), '2', 'GLU', 1, '5.2', '', '3.9-6.1', 'mmol/L');
DELETE FROM CM_PubNews WHERE Title = '报告中心上线';
INSERT INTO CM_PubNews (Title, PubDate) VALUES ('报告中心上线', NOW());

USE braviliareportserver;
DELETE FROM T_ReportCenter WHERE Ybid LIKE 'D9%';
DELETE FROM T_ReportTrace WHERE Ybid LIKE 'D9%';
INSERT INTO T_ReportCenter (Khdh, Ybid, Brxm, Brxb, Brnl, Yqdh, Cdrq, Ybbh, Sjrq, Bgrq, Ybzt, ReportType, PageType, Sjys, Sjks, web, IsReport) VALUES
    ('D90001', 'D90001000001', '王小明', '男', '36', 'D9yq', CURDATE(), '1', CURDATE(), NOW(), 's', '常规报告', '4', '张医生', '内科', 1, 1),
    ('D90001', 'D90001000001', '王小明', '男', '36', 'D9mz', CURDATE(), '1', CURDATE(), NOW(), 's', '常规报告', '5', '张医生', '内科', 1, 1),
    ('D90001', 'D90001000002', '李小红', '女', '29', 'D9yq', CURDATE(), '2', CURDATE(), NOW(), 's', '常规报告', '4', '刘医生', '外科', 1, 1);
INSERT INTO T_ReportTrace (Ybid, TraceTime, TraceStep) VALUES
    ('D90001000001', CURDATE() + INTERVAL 8 HOUR, '接收'), ('D90001000001', CURDATE() + INTERVAL 10 HOUR, '检测'),
    ('D90001000001', NOW(), '审核');

-- A pathology report (病理) and a molecular pathology report (分子病理) of 王小明, and the delayed
-- routine report (Ybzt y) of 李小红's third sample.
USE lisdb;
DELETE FROM t_bljbxxb WHERE ybid LIKE 'D9%';
DELETE FROM lis_ycb WHERE yqdh LIKE 'D9%';
INSERT INTO t_bljbxxb (ybid, blbh, brxm, brsex, brnl, nllx, sjks, sjdoctor, sjbb, jstime, cyrq, bgtime, rysj, blzd, zddoctor) VALUES
    ('D90001000001', 'B0001', '王小明', '男', '36', '岁', '内科', '张医生', '胃窦黏膜', CURDATE(), CURDATE(), NOW(), '灰白色组织一块', '慢性浅表性胃炎', '');
SET @case = LAST_INSERT_ID();
INSERT INTO t_bljbxxb (ybid, blbh, brxm, brsex, brnl, nllx, sjks, sjdoctor, sjbb, jstime, cyrq, bgtime, blzd) VALUES
    ('D90001000003', 'F0001', '王小明', '男', '36', '岁', '内科', '张医生', '肺组织', CURDATE(), CURDATE(), NOW(), 'EGFR基因19外显子缺失突变');
INSERT INTO lis_ybxx (yqdh, cdrq, ybbh, ybid, brxm, brxb, brnl, nllx, bblx, sjys, cjtime) VALUES
    ('D9yq', CURDATE(), '3', 'D90001000004', '李小红', '女', '29', '岁', '血清', '刘医生', CURDATE());
INSERT INTO lis_ycb (yqdh, cdrq, ybbh, ycyy, ycnr, xcbgsj, shsj) VALUES
    ('D9yq', CURDATE(), '3', '标本溶血，需重新采样', '全部项目', CURDATE() + INTERVAL 3 DAY, NOW());
USE braviliareportserver;
INSERT INTO T_ReportCenter (Khdh, Ybid, Brxm, Brxb, Brnl, Yqdh, Cdrq, Ybbh, Sjrq, Bgrq, Ybzt, ReportType, ReportmodelType, PageType, Sampleid, Sjys, Sjks, web, IsReport) VALUES
    ('D90001', 'D90001000001', '王小明', '男', '36', 'D9bl', CURDATE(), '1', CURDATE(), NOW(), 's', '病理', '病理', '4', @case, '张医生', '内科', 1, 1),
    ('D90001', 'D90001000003', '王小明', '男', '36', 'D9fz', CURDATE(), '1', CURDATE(), NOW(), 's', '分子病理', '分子病理', '4', '', '张医生', '内科', 1, 1),
    ('D90001', 'D90001000004', '李小红', '女', '29', 'D9yq', CURDATE(), '3', CURDATE(), NOW(), 'y', '常规报告', '', '4', '', '刘医生', '外科', 1, 1);
