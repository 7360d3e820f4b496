-- Stand-in for the host application's SQL Server database (DRAVABEX.Data): schema and seed of the
-- register of import systems, only the tables and columns AkteDatabaseConnector uses.
-- AkteDbBo runs this script when the SQLite file is missing; by hand: sqlite3 AkteDb.sqlite < AkteDb.sql
-- Names compare case-insensitively, as under SQL Server's default collation.
BEGIN TRANSACTION;

CREATE TABLE ImpSystems (
    ImpSys_Nr   INTEGER NOT NULL PRIMARY KEY,
    ImpSys_Name VARCHAR(100) NOT NULL COLLATE NOCASE UNIQUE
);

-- Organisation applications; AkteImporter hands out numbers downwards from the lowest one.
CREATE TABLE ImpOrignApps (
    ImpOrg_Nr   INTEGER NOT NULL PRIMARY KEY,
    ImpOrg_Name VARCHAR(100) NOT NULL COLLATE NOCASE,
    ImpOrg_Id   INTEGER NOT NULL UNIQUE,
    dbDisabled  BIT NOT NULL DEFAULT 0
);

CREATE TABLE ImpInformation (
    ImpInfo_Id       INTEGER NOT NULL PRIMARY KEY,
    ImpInfo_OrgNr    INTEGER NOT NULL REFERENCES ImpOrignApps (ImpOrg_Nr),
    ImpInfo_TarNr    INTEGER NOT NULL,
    ImpInfo_SysNr    INTEGER NOT NULL REFERENCES ImpSystems (ImpSys_Nr),
    ImpInfo_Metafile VARCHAR(255),
    ImpInfo_Filter   VARCHAR(255),
    ImpInfo_Title    VARCHAR(255),
    ImpInfo_Class    VARCHAR(255),
    ImpInfo_Param    INTEGER,
    ImpInfo_Path     VARCHAR(255)
);

INSERT INTO ImpSystems (ImpSys_Nr, ImpSys_Name) VALUES (1, 'Fremdsystem');
INSERT INTO ImpSystems (ImpSys_Nr, ImpSys_Name) VALUES (2, 'AkteImporter');

-- One registered import of the other system.
INSERT INTO ImpOrignApps (ImpOrg_Nr, ImpOrg_Name, ImpOrg_Id, dbDisabled)
VALUES (-1, 'Fremdsystem Buchungsstapel', 1, 0);

INSERT INTO ImpInformation (ImpInfo_Id, ImpInfo_OrgNr, ImpInfo_TarNr, ImpInfo_SysNr, ImpInfo_Metafile,
    ImpInfo_Filter, ImpInfo_Title, ImpInfo_Class, ImpInfo_Param, ImpInfo_Path)
VALUES (1, -1, 4, 1, 'Buchungsstapel.csv', 'CSV-Datei(*.csv)|*.csv|Alle(*.*)|*.*',
    'Import von Buchungen aus dem Fremdsystem', 'Fremdsystem.DataExportClass', 0, NULL);

COMMIT;
