-- The member site's tables. PostgreSQL folds unquoted names to lower case, as the site's SQL expects.

-- The company: its name, currency, agreement, update state, registration and mail settings.
CREATE TABLE CoSystem (
    CoNo varchar(20) PRIMARY KEY,
    CoName varchar(100) NOT NULL,
    CoNameCaption varchar(100),
    ExclusiveModeUse int NOT NULL DEFAULT 0,
    TypeMoneyId varchar(20),
    CoAgreement text,
    UpdateNet int,              -- the net being updated: 0 the member site, NULL none
    UpdateTime timestamp,
    UpdateMessage varchar(200),
    defaultAgent varchar(20),   -- the agent of the members that registration opens
    AgentValue int NOT NULL DEFAULT 1,
    AutoVipuesrAdd int NOT NULL DEFAULT 0,
    GiveMoney numeric(18, 2) NOT NULL DEFAULT 0,
    EMailSmtp varchar(100),
    EMailAdr varchar(100),
    EMailUser varchar(100),
    EMailPwd varchar(100),
    EMailTitle varchar(200),
    EMailContent text
);

CREATE TABLE ManageAdmin (
    AdminId varchar(20) PRIMARY KEY,
    CoNo varchar(20) NOT NULL,
    class_id varchar(20)
);

CREATE TABLE TmMoneySys (
    sysid serial PRIMARY KEY,
    TypeMoneyId varchar(20) NOT NULL,
    MoneyName varchar(50),
    RateMoney numeric(18, 4),
    MoneyName_TW varchar(50),
    MoneyName_EN varchar(50),
    MoneyName_OT varchar(50)
);

CREATE TABLE T_Vipcountry (
    countryID varchar(4) PRIMARY KEY,
    country varchar(100)
);

CREATE TABLE T_VipRegister (
    sysid serial PRIMARY KEY,
    VipTitle varchar(20), VipName varchar(100), VipSurname varchar(100), VipBirthday varchar(20),
    VipEmail varchar(200), telephoneA varchar(50), VipCountryID varchar(4), VipCountry varchar(100),
    addr_house varchar(200), addr_streetA varchar(200), addr_streetB varchar(200), addr_city varchar(100),
    addr_region varchar(100), postcode varchar(20), VipCaption varchar(50), VipPwd varchar(50),
    VipMoneyStypeId varchar(20), VipMoneyStype varchar(50), challenge varchar(100), response varchar(200),
    SourceCode varchar(50), RegDate timestamp, VipAddip varchar(50), UserId varchar(20), CoNo varchar(20)
);

-- The members. PassWord is EncryptToNum(UserId + password, "01234567", "1"); State 1 is enabled;
-- SysTm3DP3 the games (TM, D3, P3) the member may play; Xynd the credit.
CREATE TABLE VipUser (
    UserId varchar(20) PRIMARY KEY,
    CoNo varchar(20) NOT NULL,
    AdminUserId varchar(20), UserName varchar(50), class_id varchar(20),
    Layer varchar(10), Super varchar(10), Advanced varchar(10), MiddleAgent varchar(20),
    LowerShare varchar(10), MiddleShare varchar(10), Compet varchar(10), Member varchar(10), SubMember varchar(10),
    AddIp varchar(50),
    PassWord varchar(200) NOT NULL,
    PassWord2 varchar(200),
    Xynd numeric(18, 2) NOT NULL DEFAULT 0,
    AddTime timestamp, ChangeTime timestamp,
    State int NOT NULL DEFAULT 1,
    SysTm3DP3 varchar(3) NOT NULL DEFAULT '111'
);

-- Who is signed in; times on the site's clock.
CREATE TABLE UserOnline (
    CoNo varchar(20) NOT NULL,
    UserId varchar(20) NOT NULL,
    Agents varchar(20) NOT NULL,
    IdKind varchar(20) NOT NULL,
    SessionId varchar(100) NOT NULL,
    LoginTime timestamp NOT NULL,
    LastTime timestamp NOT NULL,
    LoginIp varchar(50)
);

-- The current draw of each company and game (TM, D3, P3); StopTime on the site's clock.
CREATE TABLE GameDraw (
    CoNo varchar(20) NOT NULL,
    GameType varchar(2) NOT NULL,
    DrawNo int NOT NULL,
    DrawName varchar(50),
    StopTime timestamp NOT NULL,
    Message text,
    PRIMARY KEY (CoNo, GameType)
);

-- The wagers of each game.
CREATE TABLE tmWin (
    sysid serial PRIMARY KEY,
    CoNo varchar(20),
    UserId varchar(20) NOT NULL,
    tmDateNo int NOT NULL,
    TmTypeId varchar(20),
    TmNoMemo varchar(100),
    tmno varchar(50),
    tmnouser varchar(50),
    userDate timestamp NOT NULL,
    tmje numeric(18, 2) NOT NULL,
    TmTypePl numeric(18, 4) NOT NULL,
    PrintNo varchar(30),
    chipNo varchar(30),
    ChipEdit int NOT NULL DEFAULT 0,
    ManageDelete int NOT NULL DEFAULT 0,
    manageover int NOT NULL DEFAULT 0
);
CREATE TABLE D3Win (LIKE tmWin INCLUDING ALL);
CREATE TABLE P3Win (LIKE tmWin INCLUDING ALL);

CREATE VIEW v_tmWin_small AS SELECT sysid, ChipEdit, ManageDelete, manageover, tmDateNo, UserId FROM tmWin;
CREATE VIEW v_d3Win_small AS SELECT sysid, ChipEdit, ManageDelete, manageover, tmDateNo, UserId FROM D3Win;
CREATE VIEW v_p3Win_small AS SELECT sysid, ChipEdit, ManageDelete, manageover, tmDateNo, UserId FROM P3Win;
