-- Schema and first rows of the database that ships beside the exe as System32.Net.OCR.dll.
-- Tables and columns are named as EF6 maps the DAL classes.
CREATE TABLE Folder (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    FolderName TEXT,
    Deleted BIT NOT NULL DEFAULT 0,
    SubFolders BIT NOT NULL DEFAULT 0
);

CREATE TABLE Language (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    LangCode TEXT,
    Language TEXT,
    Selected BIT NOT NULL DEFAULT 0
);

CREATE TABLE UserSettings (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    KeepOriginalOptions INT NOT NULL DEFAULT 0,
    KeepOriginalSubOptions INT NOT NULL DEFAULT 0,
    MoveOriginalFolderPath TEXT,
    Prefix TEXT,
    Postfix TEXT,
    OCRFileType INT NOT NULL DEFAULT 0,
    Email TEXT,
    OrderId TEXT,
    LicenseKey TEXT,
    RunningMode INT NOT NULL DEFAULT 0,
    IdleTime INT NOT NULL DEFAULT 0,
    StartTime TEXT,
    EndTime TEXT,
    LogFolderPath TEXT
);

INSERT INTO Language (LangCode, Language, Selected) VALUES ('eng', 'English', 1);
INSERT INTO Language (LangCode, Language, Selected) VALUES ('deu', 'German', 0);

-- IdleTime is in milliseconds; StartTime and EndTime are "yyyy-MM-dd HH:mm".
INSERT INTO UserSettings (KeepOriginalOptions, KeepOriginalSubOptions, MoveOriginalFolderPath, Prefix, Postfix, OCRFileType,
    Email, OrderId, LicenseKey, RunningMode, IdleTime, StartTime, EndTime, LogFolderPath)
VALUES (0, 0, '', '', '', 0, '', '', '', 0, 300000, '2000-01-01 22:00', '2000-01-01 06:00', '');
