ALTER TABLE Certificates ADD COLUMN Expires timestamp
