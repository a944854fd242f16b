CREATE INDEX CONCURRENTLY Certificates_Subject ON Certificates (Subject)
