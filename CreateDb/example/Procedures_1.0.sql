CREATE PROCEDURE AddCertificate(varchar) LANGUAGE sql AS $$ INSERT INTO Certificates (Subject) VALUES ($1) $$
