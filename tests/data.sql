-- Test data, loaded after db/seed.sql. Passwords: test0001 pass1, test0002 pass2, test0003 pass3
-- (test0003 is not enabled), o'neil01 pass4. The draws stay open; draw 2026001 is the current one
-- of each game.
INSERT INTO VipUser (UserId, CoNo, UserName, PassWord, Xynd, State, SysTm3DP3) VALUES
    ('test0001', 'C01', 'Tester One', '167072012156099249182108188121149034160181029211', 5000, 1, '111'),
    ('test0002', 'C01', 'Tester Two', '233242003221078185202245005170093022128054194097', 3000, 1, '111'),
    ('test0003', 'C01', 'Tester Three', '067121191063172220118192104122066245238167216047', 1000, 0, '111'),
    ('o''neil01', 'C01', 'Tester Four', '242128166160245123060012102065051042201168022205', 1000, 1, '111');

UPDATE GameDraw SET StopTime = '2099-12-31 20:00';

INSERT INTO tmWin (CoNo, UserId, tmDateNo, TmTypeId, TmNoMemo, tmno, tmnouser, userDate, tmje, TmTypePl, PrintNo, ChipEdit) VALUES
    ('C01', 'test0001', 2026001, '1', 'TM 07', '07', '07', '2026-12-13 10:01', 10, 40, 'T1', 0),
    ('C01', 'test0001', 2026001, '1', 'TM 18', '18', '18', '2026-12-13 10:02', 20, 40, 'T1', 1),
    ('C01', 'test0001', 2026001, '1', 'TM 29', '29', '29', '2026-12-13 10:03', 30, 40, 'T2', 0),
    ('C01', 'test0001', 2025999, '1', 'TM 40', '40', '40', '2026-12-12 10:00', 400, 40, 'T0', 0),
    ('C01', 'test0002', 2026001, '1', 'TM 41', '41', '41', '2026-12-13 10:04', 500, 40, 'T3', 0),
    ('C01', 'o''neil01', 2026001, '1', 'TM 12', '12', '12', '2026-12-13 10:05', 15, 40, 'T4', 0);

INSERT INTO D3Win (CoNo, UserId, tmDateNo, TmTypeId, TmNoMemo, tmno, tmnouser, userDate, tmje, TmTypePl, PrintNo, ChipEdit) VALUES
    ('C01', 'test0001', 2026001, '1', 'D3 123', '123', '123', '2026-12-13 11:00', 5, 900, 'D1', 0);

INSERT INTO P3Win (CoNo, UserId, tmDateNo, TmTypeId, TmNoMemo, tmno, tmnouser, userDate, tmje, TmTypePl, PrintNo, ChipEdit) VALUES
    ('C01', 'test0001', 2026001, '1', 'P3 456', '456', '456', '2026-12-13 12:00', 6, 900, 'P1', 0),
    ('C01', 'test0001', 2026001, '1', 'P3 789', '789', '789', '2026-12-13 12:01', 7, 900, 'P2', 0);
