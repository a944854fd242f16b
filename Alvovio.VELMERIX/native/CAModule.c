/*
 * CAModule: the certificate library's native certificate authority, over OpenSSL (CAModule.dll in
 * CAModule.cs). It signs requests, revokes and renews certificates, reads the configuration
 * and checks the CA's private key. The CA keeps its files as the configuration's ca section names
 * them, in the form of OpenSSL's ca command: the database of issued certificates, the next serial
 * (created at the first certificate) and the CRL.
 */
#include <openssl/pkcs12.h>
#include <openssl/provider.h>
#include <openssl/txt_db.h>
#include "Module.h"

/* Win32 error codes, as the callers of the key checks read them. */
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_WRITE_FAULT 29
#define ERROR_INVALID_PASSWORD 0x56

/* The database's columns. */
enum { DB_STATUS, DB_EXPIRY, DB_REVOKED, DB_SERIAL, DB_FILE, DB_SUBJECT, DB_COLUMNS };

static const char *ca_section(CONF *conf)
{
    const char *section = NCONF_get_string(conf, "ca", "default_ca");
    ERR_clear_error();
    return STR(section);
}

static char *serial_text(X509 *x)
{
    BIGNUM *serial = ASN1_INTEGER_to_BN(X509_get0_serialNumber(x), NULL);
    char *text = BN_bn2hex(serial);
    BN_free(serial);
    return text;
}

/* The serial file holds the next serial in hexadecimal; it starts at 01. */
static int next_serial(const char *file, ASN1_INTEGER *serial)
{
    char line[128] = "01", *text;
    BIGNUM *bn = NULL;
    FILE *f = fopen(file, "r");
    int ok;
    if (f != NULL)
    {
        if (fgets(line, sizeof line, f) == NULL)
            line[0] = 0;
        fclose(f);
    }
    line[strcspn(line, "\r\n")] = 0;
    ok = BN_hex2bn(&bn, line) && BN_to_ASN1_INTEGER(bn, serial) && BN_add_word(bn, 1) && (f = fopen(file, "w")) != NULL;
    if (ok)
    {
        fprintf(f, "%s\n", text = BN_bn2hex(bn));
        OPENSSL_free(text);
        fclose(f);
    }
    else
        LOG(LOG_ERROR, "Cannot take a serial from %s", file);
    BN_free(bn);
    return ok;
}

static int add_to_database(const char *file, X509 *x)
{
    const ASN1_TIME *expiry = X509_get0_notAfter(x);
    char *serial = serial_text(x), *subject = X509_NAME_oneline(X509_get_subject_name(x), NULL, 0);
    FILE *f = fopen(file, "a");
    if (f != NULL)
    {
        fprintf(f, "V\t%.*s\t\t%s\tunknown\t%s\n", expiry->length, expiry->data, serial, subject);
        fclose(f);
    }
    else
        LOG(LOG_ERROR, "Cannot write the database %s", file);
    OPENSSL_free(serial);
    OPENSSL_free(subject);
    return f != NULL;
}

/*
 * A certificate for subject and key, signed with cakey by issuer (none: self-signed), as the CA's
 * next serial, valid for default_days, with the extensions of the section ext, or else those of
 * the certificate it renews; recorded in the database.
 */
static X509 *issue(CONF *conf, X509 *issuer, EVP_PKEY *cakey, const EVP_MD *md, X509_NAME *subject, EVP_PKEY *key,
                   const char *ext, X509 *renewed)
{
    const char *ca = ca_section(conf);
    char *serial = conf_path(conf, ca, "serial"), *database = conf_path(conf, ca, "database");
    X509 *x = X509_new();
    X509V3_CTX ctx;
    int ok, i;
    if (serial != NULL && database != NULL)
    {
        make_parent(serial);
        make_parent(database);
    }
    ok = serial != NULL && database != NULL && X509_set_version(x, 2) && next_serial(serial, X509_get_serialNumber(x))
         && X509_set_issuer_name(x, issuer != NULL ? X509_get_subject_name(issuer) : subject) && X509_set_subject_name(x, subject)
         && X509_gmtime_adj(X509_getm_notBefore(x), 0) && X509_time_adj_ex(X509_getm_notAfter(x), conf_number(conf, ca, "default_days", 365), 0, NULL)
         && X509_set_pubkey(x, key);
    for (i = 0; ok && renewed != NULL && i < X509_get_ext_count(renewed); i++)
        ok = X509_add_ext(x, X509_get_ext(renewed, i), -1);
    if (ok && renewed == NULL && ext != NULL)
    {
        X509V3_set_ctx(&ctx, issuer != NULL ? issuer : x, x, NULL, NULL, 0);
        X509V3_set_nconf(&ctx, conf);
        ok = X509V3_EXT_add_nconf(conf, &ctx, ext, x);
    }
    ok = ok && X509_sign(x, cakey, md) && add_to_database(database, x);
    if (!ok)
    {
        LOG(LOG_ERROR, "Cannot sign the certificate");
        X509_free(x);
        x = NULL;
    }
    free(serial);
    free(database);
    return x;
}

/*
 * Signs the request reqfile (else REQ_FILE): with the CA's certificate and key (cacertfile and
 * cakeyfile, else the ca section's) into CERT_FILE; or, self-signed, with its own key (keyfile, else
 * the ca section's private_key) into the ca section's certificate. password opens the key. 1 on
 * success.
 */
int newcert(const char16_t *configfile, const char16_t *reqfile, const char16_t *keyfile, const char16_t *cacertfile,
            const char16_t *cakeyfile, int self, const char16_t *password, const char16_t *sig_alg)
{
    char *config = path(configfile), *req = path(reqfile), *key = path(self ? keyfile : cakeyfile);
    char *cacert = path(cacertfile), *pass = utf8(password), *alg = utf8(sig_alg), *out = NULL;
    CONF *conf = load_config(config);
    X509_REQ *request = NULL;
    X509 *issuer = NULL, *x = NULL;
    EVP_PKEY *signkey = NULL;
    BIO *bio;
    const EVP_MD *md;
    int ok = 0;
    if (conf != NULL)
    {
        const char *ca = ca_section(conf);
        req = or_conf(req, conf, NULL, "REQ_FILE");
        key = or_conf(key, conf, ca, "private_key");
        cacert = self ? NULL : or_conf(cacert, conf, ca, "certificate");
        out = self ? conf_path(conf, ca, "certificate") : conf_path(conf, NULL, "CERT_FILE");
        md = digest(alg, conf, ca);
        if ((bio = open_file(req, "request")) != NULL)
            request = PEM_read_bio_X509_REQ(bio, NULL, NULL, NULL);
        BIO_free(bio);
        signkey = read_key(key, pass);
        issuer = self ? NULL : read_cert(cacert);
        if (request == NULL || X509_REQ_verify(request, X509_REQ_get0_pubkey(request)) <= 0)
            LOG(LOG_ERROR, "The request %s cannot be read or its signature does not verify", STR(req));
        else if (md != NULL && signkey != NULL && (self || issuer != NULL))
            x = issue(conf, issuer, signkey, md, X509_REQ_get_subject_name(request), X509_REQ_get0_pubkey(request),
                      NCONF_get_string(conf, self ? "req" : ca, "x509_extensions"), NULL);
        ok = x != NULL && write_pem(out, (i2d_of_void *)i2d_X509, PEM_STRING_X509, x);
        if (ok)
            LOG(LOG_MESG, "Wrote the certificate %s", out);
    }
    X509_free(x);
    X509_free(issuer);
    EVP_PKEY_free(signkey);
    X509_REQ_free(request);
    NCONF_free(conf);
    free(config), free(req), free(key), free(cacert), free(pass), free(alg), free(out);
    return ok;
}

/* The ca section's certificate and key (opened with password), and the digest. */
static int load_ca(CONF *conf, const char *password, const char *sig_alg, X509 **cert, EVP_PKEY **key, const EVP_MD **md)
{
    const char *ca = ca_section(conf);
    char *certfile = conf_path(conf, ca, "certificate"), *keyfile = conf_path(conf, ca, "private_key");
    *cert = read_cert(certfile);
    *key = read_key(keyfile, password);
    *md = digest(sig_alg, conf, ca);
    free(certfile);
    free(keyfile);
    return *cert != NULL && *key != NULL && *md != NULL;
}

/* The CA's CRL, of every certificate that its database marks revoked, valid for default_days. */
static X509_CRL *make_crl(CONF *conf, TXT_DB *db, X509 *cacert, EVP_PKEY *cakey, const EVP_MD *md)
{
    X509_CRL *crl = X509_CRL_new();
    ASN1_TIME *now = X509_gmtime_adj(NULL, 0), *next = X509_time_adj_ex(NULL, conf_number(conf, ca_section(conf), "default_days", 365), 0, NULL);
    int ok = X509_CRL_set_version(crl, 1) && X509_CRL_set_issuer_name(crl, X509_get_subject_name(cacert))
             && X509_CRL_set1_lastUpdate(crl, now) && X509_CRL_set1_nextUpdate(crl, next);
    int i;
    for (i = 0; ok && i < sk_OPENSSL_PSTRING_num(db->data); i++)
    {
        OPENSSL_STRING *row = sk_OPENSSL_PSTRING_value(db->data, i);
        X509_REVOKED *revoked;
        ASN1_TIME *date;
        ASN1_INTEGER *serial = NULL;
        BIGNUM *bn = NULL;
        if (row[DB_STATUS][0] != 'R')
            continue;
        revoked = X509_REVOKED_new();
        date = ASN1_TIME_new();
        ok = BN_hex2bn(&bn, row[DB_SERIAL]) && (serial = BN_to_ASN1_INTEGER(bn, NULL)) != NULL
             && X509_REVOKED_set_serialNumber(revoked, serial) && ASN1_TIME_set_string(date, row[DB_REVOKED])
             && X509_REVOKED_set_revocationDate(revoked, date) && X509_CRL_add0_revoked(crl, revoked);
        if (!ok)
            X509_REVOKED_free(revoked);
        ASN1_INTEGER_free(serial);
        ASN1_TIME_free(date);
        BN_free(bn);
    }
    if (!ok || !X509_CRL_sort(crl) || !X509_CRL_sign(crl, cakey, md))
    {
        X509_CRL_free(crl);
        crl = NULL;
    }
    ASN1_TIME_free(now);
    ASN1_TIME_free(next);
    return crl;
}

/*
 * Marks the CA's certificate certfile revoked in the database, then writes the CRL to the ca
 * section's crl, signed with the CA's key (opened with password). 1 on success.
 */
int revoke(const char16_t *configfile, const char16_t *certfile, const char16_t *password, const char16_t *sig_alg)
{
    char *config = path(configfile), *file = path(certfile), *pass = utf8(password), *alg = utf8(sig_alg);
    char *database = NULL, *crlfile = NULL, *serial = NULL;
    CONF *conf = load_config(config);
    X509 *cert = read_cert(file), *cacert = NULL;
    EVP_PKEY *cakey = NULL;
    X509_CRL *crl = NULL;
    TXT_DB *db = NULL;
    BIO *bio = NULL;
    const EVP_MD *md;
    int ok = 0, i;
    if (conf != NULL && cert != NULL && load_ca(conf, pass, alg, &cacert, &cakey, &md))
    {
        database = conf_path(conf, ca_section(conf), "database");
        crlfile = conf_path(conf, ca_section(conf), "crl");
        serial = serial_text(cert);
        if ((bio = open_file(database, "database")) != NULL)
            db = TXT_DB_read(bio, DB_COLUMNS);
        BIO_free(bio);
        bio = NULL;
        for (i = 0; db != NULL && i < sk_OPENSSL_PSTRING_num(db->data); i++)
        {
            OPENSSL_STRING *row = sk_OPENSSL_PSTRING_value(db->data, i);
            ASN1_TIME *now;
            if (strcmp(row[DB_SERIAL], serial) != 0 || row[DB_STATUS][0] != 'V')
                continue;
            now = X509_gmtime_adj(NULL, 0);
            row[DB_STATUS] = OPENSSL_strdup("R");
            row[DB_REVOKED] = OPENSSL_strndup((char *)now->data, now->length);
            ASN1_TIME_free(now);
            ok = 1;
        }
        if (!ok)
            LOG(LOG_ERROR, "The database %s holds no valid certificate of serial %s", STR(database), serial);
        ok = ok && (bio = create_file(database)) != NULL && TXT_DB_write(bio, db) > 0;
        BIO_free(bio);
        ok = ok && (crl = make_crl(conf, db, cacert, cakey, md)) != NULL && write_pem(crlfile, (i2d_of_void *)i2d_X509_CRL, PEM_STRING_X509_CRL, crl);
        if (ok)
            LOG(LOG_MESG, "Revoked the certificate of serial %s; wrote the CRL %s", serial, crlfile);
    }
    if (!ok)
        LOG(LOG_ERROR, "Cannot revoke the certificate %s", STR(file));
    TXT_DB_free(db);
    X509_CRL_free(crl);
    X509_free(cert);
    X509_free(cacert);
    EVP_PKEY_free(cakey);
    NCONF_free(conf);
    OPENSSL_free(serial);
    free(config), free(file), free(pass), free(alg), free(database), free(crlfile);
    return ok;
}

/*
 * Renews certfile in place: the same subject, key and extensions, as the CA's next serial, valid
 * for default_days from now, signed with the CA's key (opened with password). 1 on success.
 */
int renewcert(const char16_t *certfile, const char16_t *configfile, const char16_t *password, const char16_t *sig_alg)
{
    char *file = path(certfile), *config = path(configfile), *pass = utf8(password), *alg = utf8(sig_alg);
    CONF *conf = load_config(config);
    X509 *cert = read_cert(file), *cacert = NULL, *x = NULL;
    EVP_PKEY *cakey = NULL;
    const EVP_MD *md;
    int ok = conf != NULL && cert != NULL && load_ca(conf, pass, alg, &cacert, &cakey, &md)
             && (x = issue(conf, cacert, cakey, md, X509_get_subject_name(cert), X509_get0_pubkey(cert), NULL, cert)) != NULL
             && write_pem(file, (i2d_of_void *)i2d_X509, PEM_STRING_X509, x);
    if (ok)
        LOG(LOG_MESG, "Renewed the certificate %s", file);
    else
        LOG(LOG_ERROR, "Cannot renew the certificate %s", STR(file));
    X509_free(x);
    X509_free(cert);
    X509_free(cacert);
    EVP_PKEY_free(cakey);
    NCONF_free(conf);
    free(file), free(config), free(pass), free(alg);
    return ok;
}

/* The value of name in the configuration's default section, else NULL. */
char16_t *getConfigValue(const char16_t *configfile, const char16_t *name)
{
    char *config = path(configfile), *key = utf8(name);
    CONF *conf = load_config(config);
    const char *value = conf != NULL && key != NULL ? NCONF_get_string(conf, NULL, key) : NULL;
    char16_t *result = value != NULL ? utf16(value) : NULL;
    if (conf != NULL && value == NULL)
        LOG(LOG_WARN, "%s holds no %s", config, STR(key));
    ERR_clear_error();
    NCONF_free(conf);
    free(config), free(key);
    return result;
}

/*
 * Verifies the signature of the request certfile (else the configuration's REQ_FILE); with a
 * password, also that the configuration's PRIV_FILE, opened with it, is the request's key. 1 when
 * both hold.
 */
int verifyRequestSignature(const char16_t *certfile, const char16_t *configfile, const char16_t *password)
{
    char *config = path(configfile), *pass = utf8(password), *file = path(certfile), *keyfile = NULL;
    CONF *conf = config != NULL ? load_config(config) : NULL;
    X509_REQ *req = NULL;
    EVP_PKEY *key = NULL;
    BIO *bio;
    int ok;
    file = or_conf(file, conf, NULL, "REQ_FILE");
    if ((bio = open_file(file, "request")) != NULL)
        req = PEM_read_bio_X509_REQ(bio, NULL, NULL, NULL);
    BIO_free(bio);
    ok = req != NULL && X509_REQ_verify(req, X509_REQ_get0_pubkey(req)) > 0;
    if (ok && pass != NULL)
    {
        keyfile = conf_path(conf, NULL, "PRIV_FILE");
        ok = (key = read_key(keyfile, pass)) != NULL && EVP_PKEY_eq(key, X509_REQ_get0_pubkey(req)) == 1;
    }
    LOG(ok ? LOG_MESG : LOG_ERROR, "The request %s %s", STR(file), ok ? "verifies" : "does not verify");
    EVP_PKEY_free(key);
    X509_REQ_free(req);
    NCONF_free(conf);
    free(config), free(pass), free(file), free(keyfile);
    return ok;
}

/* 0 when password opens the key of file, else ERROR_INVALID_PASSWORD (ERROR_FILE_NOT_FOUND without the file). */
static int open_key(const char *file, const char *password, EVP_PKEY **key, int *pkcs1)
{
    char line[64] = "";
    BIO *bio = open_file(file, "private key");
    if (bio == NULL)
        return ERROR_FILE_NOT_FOUND;
    BIO_gets(bio, line, sizeof line);
    *pkcs1 = strstr(line, "BEGIN RSA PRIVATE KEY") != NULL;
    BIO_seek(bio, 0);
    *key = PEM_read_bio_PrivateKey(bio, NULL, password_cb, (void *)password);
    BIO_free(bio);
    if (*key != NULL)
        return 0;
    LOG(LOG_ERROR, "The password does not open the private key %s", file);
    return ERROR_INVALID_PASSWORD;
}

int VerifyCAPrivateKeyPassword(const char16_t *caPrivateKeyLocation, const char16_t *password)
{
    char *file = path(caPrivateKeyLocation), *pass = utf8(password);
    EVP_PKEY *key = NULL;
    int pkcs1, result = open_key(file, pass, &key, &pkcs1);
    EVP_PKEY_free(key);
    free(file), free(pass);
    return result;
}

/* As VerifyCAPrivateKeyPassword; a key in another form than PKCS#1 is rewritten as PKCS#1. */
int VerifyAndConvertCAPrivateKey(const char16_t *caPrivateKeyLocation, const char16_t *password)
{
    char *file = path(caPrivateKeyLocation), *pass = utf8(password);
    EVP_PKEY *key = NULL;
    int pkcs1, result = open_key(file, pass, &key, &pkcs1);
    if (result == 0 && !pkcs1)
    {
        result = write_key(file, key, pass) ? 0 : ERROR_WRITE_FAULT;
        LOG(LOG_MESG, "Converted the private key %s to PKCS#1", file);
    }
    EVP_PKEY_free(key);
    free(file), free(pass);
    return result;
}

/*
 * OpenSSL 3 decrypts a legacy-encrypted PKCS#12 file (RC2-40, as older Windows exports and
 * openssl pkcs12 -export -legacy write it) only with its legacy provider, loaded when the module
 * is; the default provider then needs loading too.
 */
__attribute__((constructor)) static void load_providers(void)
{
    OSSL_PROVIDER_load(NULL, "legacy");
    OSSL_PROVIDER_load(NULL, "default");
}

/*
 * Writes the certificate of a PKCS#12 file to pemCertificateFilePath and, when asked, its key to
 * pemCertificatePrivateKeyFilePath, encrypted with that key's password. 1 on success.
 */
int ExportPKCS12FileToPEMFiles(const char16_t *pkcs12FilePath, int bExportPrivateKey, const char16_t *pkcs12FilePassword,
                               const char16_t *pemCertificateFilePath, const char16_t *pemCertificatePrivateKeyFilePath,
                               const char16_t *pemCertificatePrivateKeyFilePassword)
{
    char *file = path(pkcs12FilePath), *pass = utf8(pkcs12FilePassword), *certfile = path(pemCertificateFilePath);
    char *keyfile = path(pemCertificatePrivateKeyFilePath), *keypass = utf8(pemCertificatePrivateKeyFilePassword);
    BIO *bio = open_file(file, "PKCS#12 file");
    PKCS12 *p12 = bio != NULL ? d2i_PKCS12_bio(bio, NULL) : NULL;
    EVP_PKEY *key = NULL;
    X509 *cert = NULL;
    STACK_OF(X509) *ca = NULL;
    int ok = p12 != NULL && PKCS12_parse(p12, pass, &key, &cert, &ca) && cert != NULL
             && write_pem(certfile, (i2d_of_void *)i2d_X509, PEM_STRING_X509, cert)
             && (!bExportPrivateKey || (key != NULL && write_key(keyfile, key, keypass)));
    if (ok)
        LOG(LOG_MESG, "Exported %s to %s", file, certfile);
    else
        LOG(LOG_ERROR, "Cannot export the PKCS#12 file %s", STR(file));
    BIO_free(bio);
    PKCS12_free(p12);
    EVP_PKEY_free(key);
    X509_free(cert);
    sk_X509_pop_free(ca, X509_free);
    free(file), free(pass), free(certfile), free(keyfile), free(keypass);
    return ok;
}
