CREATE TABLE CCS_SchemaVersions (Module varchar(128), SchemaVersion varchar(128), IsCurrentVersion smallint)
GO
CREATE TABLE Certificates (Id serial PRIMARY KEY, Subject varchar(256) NOT NULL)
