-- The plainest data the site needs to start: one company, its agent, a currency, the countries
-- of the registration form and a current draw of each game (stopping a day after loading, site clock UTC+8).
INSERT INTO TmMoneySys (TypeMoneyId, MoneyName, RateMoney, MoneyName_TW, MoneyName_EN, MoneyName_OT)
VALUES ('1', '人民币', 1, '人民幣', 'CNY', 'CNY');

INSERT INTO CoSystem (CoNo, CoName, CoNameCaption, ExclusiveModeUse, TypeMoneyId, CoAgreement,
    defaultAgent, AgentValue, AutoVipuesrAdd, GiveMoney,
    EMailSmtp, EMailAdr, EMailUser, EMailPwd, EMailTitle, EMailContent)
VALUES ('C01', '玩彩网', '玩彩网', 1, '1',
    '<p>会员须年满十八岁，每期投注以本公司开奖结果为准，停止投注后不得更改。</p>',
    'demo01', 1, 1, 1000,
    'localhost', 'service@localhost', '', '', '会员开户通知', '您的会员帐号是 *VipId* ，欢迎光临。');

INSERT INTO ManageAdmin (AdminId, CoNo, class_id) VALUES ('demo01', 'C01', '1');

INSERT INTO T_Vipcountry (countryID, country) VALUES
    ('CN', '中国'), ('MO', '中国澳门'), ('TW', '台湾'), ('SG', '新加坡'), ('MY', '马来西亚');

INSERT INTO GameDraw (CoNo, GameType, DrawNo, DrawName, StopTime, Message)
SELECT 'C01', g.GameType, g.DrawNo, g.DrawName,
    date_trunc('hour', now() AT TIME ZONE 'UTC' + interval '8 hours' + interval '1 day'), g.Message
FROM (VALUES ('TM', 2026001, '特码 第2026001期', '特码赔率 1:40'),
             ('D3', 2026001, '3D 第2026001期', '3D直选赔率 1:900'),
             ('P3', 2026001, '排列三 第2026001期', '排列三直选赔率 1:900')) AS g (GameType, DrawNo, DrawName, Message);
