-- 数据中心对接库的表结构（SQL Server 与 SQLite 替身均可执行）

CREATE TABLE T_DataCenter_Interface (
    Id INT NOT NULL PRIMARY KEY,
    XH NVARCHAR(50),
    JKMC NVARCHAR(200),
    DJXTMC NVARCHAR(200),
    HQXX NVARCHAR(500),
    HQSJPC NVARCHAR(100),
    DJJKXY NVARCHAR(100),
    XTLX NVARCHAR(100),
    URL NVARCHAR(1000)
);

CREATE TABLE T_DataCenter_Ready (
    Id INT NOT NULL PRIMARY KEY,
    Name NVARCHAR(200),
    Rank INT,
    Level NVARCHAR(50),
    Remark NVARCHAR(500),
    IsCurrent NVARCHAR(1)
);

CREATE TABLE T_DataCenter_DataCode (
    Id INT NOT NULL PRIMARY KEY,
    ParentId INT,
    Name NVARCHAR(200),
    Rank INT
);

CREATE TABLE T_DataCenter_DataCode_item (
    Id INT NOT NULL PRIMARY KEY,
    ParentId INT,
    DataCodeId INT,
    Name NVARCHAR(200),
    Rank INT
);
