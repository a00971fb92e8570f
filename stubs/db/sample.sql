-- Sample data to try the module on (loaded into the "mes" database by stubs/startdb.sh).
INSERT INTO DALSADEX.SYS_EMP VALUES (1, 'E001', 'Alice Chen'), (2, 'E002', 'Bob Lin'), (3, 'E003', 'Carol Wu');
-- E001 may save, finish and approve; E002 may save and finish; E003 only looks.
INSERT INTO DALSADEX.SYS_PRIVILEGE VALUES
  (1, 'MES', 'Machine Maintain', 2), (1, 'MES', 'Maintain Approve', 1), (2, 'MES', 'Machine Maintain', 1);

INSERT INTO DALSADEX.SYS_MACHINE_TYPE VALUES (1, 'CNC Lathe'), (2, 'Press');
INSERT INTO DALSADEX.SYS_MACHINE VALUES
  (1, 'CNC-001', 'CNC lathe line 1', 1, 'Y'), (2, 'CNC-002', 'CNC lathe line 2', 1, 'Y'),
  (3, 'PRS-001', 'Hydraulic press 1', 2, 'Y'), (4, 'PRS-002', 'Hydraulic press 2 (scrapped)', 2, 'N'),
  (5, 'OVN-001', 'Curing oven (type not set up)', 99, 'Y'), (6, 'CNC-003', 'CNC lathe line 3', 1, 'Y');
INSERT INTO DALSADEX.SYS_MACHINE_STATUS VALUES (0, 'Waiting'), (1, 'Down'), (3, 'Running');
INSERT INTO DALSADEX.SYS_MACHINE_STATUS_REASON VALUES (1, 0);
INSERT INTO DALSADEX.G_MACHINE_STATUS VALUES (1, 3), (2, 3), (3, 1), (5, 3), (6, 3);

INSERT INTO DALSADEX.SYS_MACHINE_MT_PLAN VALUES (1, 'Lathe plan'), (2, 'Press plan'), (3, 'CNC-002 special plan');
INSERT INTO DALSADEX.SYS_MACHINE_MT_USE_PLAN_T VALUES (1, 1), (2, 2);
INSERT INTO DALSADEX.SYS_MACHINE_MT_USE_PLAN VALUES (2, 3);
INSERT INTO DALSADEX.SYS_MACHINE_MT_CYCLE VALUES (1, 'Daily', 1), (2, 'Weekly', 2), (3, 'Monthly', 3);
INSERT INTO DALSADEX.SYS_MACHINE_MT_USE_CYCLE VALUES
  (11, 1, 1, 'Clean the chips, then check the oil level and the spindle temperature.'),
  (12, 1, 2, 'Lubricate the slides and listen to the spindle.'),
  (21, 2, 1, 'Read the hydraulic pressure and check the safety guard.');
INSERT INTO DALSADEX.SYS_MACHINE_MT_MODE VALUES (1, 'Visual'), (2, 'Measure');
INSERT INTO DALSADEX.SYS_MACHINE_MT_ITEM VALUES
  (101, 'OIL', 'Oil level (L)', 2, 'Y', 1.5, 3.0, 1),
  (102, 'CHIP', 'Chips cleaned', 1, 'N', NULL, NULL, 2),
  (103, 'TEMP', 'Spindle temperature (C)', 2, 'Y', NULL, 60, 3),
  (104, 'NOISE', 'Spindle noise', 1, 'N', NULL, NULL, 4),
  (201, 'PRES', 'Hydraulic pressure (bar)', 2, 'Y', 100, 150, 1),
  (202, 'GUARD', 'Safety guard', 1, 'N', NULL, NULL, 2),
  (301, 'BELT', 'Belt tension (mm)', 9, 'Y', 5, NULL, 1);
INSERT INTO DALSADEX.SYS_MACHINE_MT_USE_ITEM VALUES (11, 101), (11, 102), (11, 103), (12, 101), (12, 104), (21, 201), (21, 202);

INSERT INTO DALSADEX.G_MACHINE_MT_WO VALUES
  ('WO-0001', '1', 'December maintenance'), ('WO-0002', '1', 'Press line'), ('WO-0003', '2', 'November maintenance');
-- Cycle 0 is not a cycle: those records are exceptional and list their items in G_MACHINE_MT_EXP_ITEM.
INSERT INTO DALSADEX.G_MACHINE_MT_STATUS VALUES
  (1001, 'WO-0001', 1, 1, '20261214000000', '0', NULL, NULL, NULL, NULL),
  (1002, 'WO-0001', 1, 2, '20261214000000', '0', NULL, NULL, NULL, NULL),
  (1003, 'WO-0001', 1, 0, '20261215000000', '0', 'Belt squeaks', NULL, NULL, NULL),
  (1004, 'WO-0001', 2, 1, '20261214000000', '2', 'Done', 2, '2026-12-14 09:30:00', '2612140930001004'),
  (1005, 'WO-0001', 2, 1, '20261221000000', '1', NULL, NULL, NULL, NULL),
  (1006, 'WO-0001', 5, 0, '20261214000000', '0', NULL, NULL, NULL, NULL),
  (1007, 'WO-0002', 3, 1, '20261214000000', '0', NULL, NULL, NULL, NULL),
  (1008, 'WO-0001', 6, 1, '20261201000000', '4', 'Approved', 1, '2026-12-01 10:00:00', '2612011000001008'),
  (1009, 'WO-0003', 1, 1, '20261101000000', '4', NULL, 1, '2026-11-01 10:00:00', '2611011000001009');
INSERT INTO DALSADEX.G_MACHINE_MT_EXP_ITEM VALUES (1003, 301), (1003, 202), (1006, 301);
INSERT INTO DALSADEX.G_MACHINE_MT_ITEM VALUES
  (1004, 101, '2.1', 'OK', NULL, 2, '2026-12-14 09:30:00', '2612140930001004'),
  (1004, 102, '', 'OK', NULL, 2, '2026-12-14 09:30:00', '2612140930001004'),
  (1004, 103, '65', 'NG', 'Fan replaced', 2, '2026-12-14 09:30:00', '2612140930001004');
