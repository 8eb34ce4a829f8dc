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

-- A TCT report of 陈小燕 (its slide picture Files/900005_1.png of stubs/PdfService), a TS report of
-- 刘小宝, a microbiology report of 张小军, a COVID RNA routine report of 赵小青 (source 上海, whose
-- COVID layout it takes) and a pre-made flow cytometry (流式) PDF report of 孙小红
-- (Files/D90001000009-LS01.pdf of stubs/PdfService).
USE lisdb;
DELETE FROM t_tctjbxxb WHERE ybid LIKE 'D9%';
DELETE FROM t_tsbg_jg WHERE id IN (SELECT id FROM t_tsbg WHERE ybid LIKE 'D9%');
DELETE FROM t_tsbg WHERE ybid LIKE 'D9%';
DELETE FROM xj_ybxx WHERE ybbh LIKE 'D9%';
DELETE FROM xj_xmcdz WHERE ybbh LIKE 'D9%';
DELETE FROM xj_xmcdz_detail WHERE ybbh LIKE 'D9%';
INSERT INTO t_tctjbxxb (finterid, ybid, brxm, brxb, brnl, Bbmyd, Xbl, Xbblxzd, Zddoctor, pzr, cyrq, bgrq) VALUES
    (900005, 'D90001000005', '陈小燕', '女', '42', '满意', '>5000', '未见上皮内病变或恶性病变', '张医生', '刘医生', CURDATE(), NOW());
INSERT INTO t_tsbg (id, id_report, ybid, brxm, brxb, brnl, bblx, title_1, title_2, jl, jyys, cyrq, bgrq) VALUES
    (900006, '1', 'D90001000006', '刘小宝', '男', '7天', '足跟血', '示例医学检验中心', 'Example Medical Laboratory Center', '未见异常', '张医生', CURDATE(), NOW());
INSERT INTO t_tsbg_jg (id, xh, a) VALUES
    (900006, 1, '1\r苯丙氨酸\rPhe\r45.2\r\r20-100'), (900006, 2, '2\r酪氨酸\rTyr\r60.1\r\r25-120');
INSERT INTO xj_ybxx (ybbh, byh, brxm, brxb, brnl, nllx, bbzl, khmc, jymdmc, jyys, cyrq, bgrq) VALUES
    ('D9X001', 'D90001000007', '张小军', '男', '55', '岁', '中段尿', '示例第一医院', '尿培养+药敏', '张医生', CURDATE(), NOW());
INSERT INTO xj_xmcdz (ybbh, xmdh, xmbh, lxxh, xmmc, jg, jg2, jglx) VALUES
    ('D9X001', 'ECO', 1, 1, '大肠埃希菌', '10^5 CFU/ml', 'MIC法', 'ym');
INSERT INTO xj_xmcdz_detail (ybbh, xmbh, xh, ywmc, mic, jg) VALUES
    ('D9X001', 1, 1, '氨苄西林', '>=32', '耐药'), ('D9X001', 1, 2, '头孢曲松', '<=1', '敏感');
INSERT INTO lis_ybxx (yqdh, cdrq, ybbh, ybid, brxm, brxb, brnl, nllx, bblx, sjys, cyrq, bgrq) VALUES
    ('D9xg', CURDATE(), '1', 'D90001000008', '赵小青', '女', '31', '岁', '咽拭子', '张医生', CURDATE(), NOW());
INSERT INTO xt_xmb (yqdh, xmdh, ywmc, xmmc) VALUES ('D9xg', 'NCOV', 'NCOV', '新型冠状病毒核酸');
INSERT INTO lis_xmcdz (yqdh, cdrq, ybbh, xmdh, xmbh, xmcdz, gdbj, ckz) VALUES
    ('D9xg', CURDATE(), '1', 'NCOV', 1, '阴性(-)', '', '阴性(-)');
USE braviliareportserver;
INSERT INTO T_ReportCenter (Source, Khdh, Ybid, Brxm, Brxb, Brnl, Yqdh, Cdrq, Ybbh, Sjrq, Bgrq, Ybzt, ReportType, ReportSummary, PDFFileType, Bglx, PageType, Sampleid, Sjys, Sjks, web, IsReport) VALUES
    (NULL, 'D90001', 'D90001000005', '陈小燕', '女', '42', 'D9tct', CURDATE(), '1', CURDATE(), NOW(), 's', 'TCT', '', 0, '', '4', '900005', '张医生', '妇科', 1, 1),
    (NULL, 'D90001', 'D90001000006', '刘小宝', '男', '7天', 'D9ts', CURDATE(), '1', CURDATE(), NOW(), 's', 'TS', '', 0, '', '4', '900006', '刘医生', '儿科', 1, 1),
    (NULL, 'D90001', 'D90001000007', '张小军', '男', '55', 'D9wsw', CURDATE(), 'D9X001', CURDATE(), NOW(), 's', '微生物', '', 0, '', '4', NULL, '张医生', '泌尿科', 1, 1),
    ('上海', 'D90001', 'D90001000008', '赵小青', '女', '31', 'D9xg', CURDATE(), '1', CURDATE(), NOW(), 's', '常规报告', '新型冠状病毒核酸检测', 0, '', '4', NULL, '张医生', '发热门诊', 1, 1),
    (NULL, 'D90001', 'D90001000009', '孙小红', '女', '48', 'D9pdf', CURDATE(), '1', CURDATE(), NOW(), 's', '流式', '', 1, 'LS01', '4', NULL, '刘医生', '外科', 1, 1);
