/*
 * RequestModule: the certificate library's native module for keys, certificate requests and
 * PKCS#12 files, over OpenSSL (RequestModule.dll in CAModule.cs). A result above 0 is
 * success. PKCS#12 files are encrypted with PBE-SHA1-3DES under a SHA-1 MAC, as Windows and Mono
 * import them.
 */
#include <libgen.h>
#include <openssl/pkcs12.h>
#include "Module.h"

int OSSLInit(int flags)
{
    int ok = OPENSSL_init_crypto(OPENSSL_INIT_LOAD_CRYPTO_STRINGS | OPENSSL_INIT_ADD_ALL_CIPHERS | OPENSSL_INIT_ADD_ALL_DIGESTS, NULL);
    LOG(LOG_MESG, "%s initialised (flags %d)", OpenSSL_version(OPENSSL_VERSION), flags);
    return ok;
}

/* The request's subject: the entries of the req section's distinguished_name section. */
static int set_subject(CONF *conf, X509_NAME *name)
{
    STACK_OF(CONF_VALUE) *values = NCONF_get_section(conf, STR(NCONF_get_string(conf, "req", "distinguished_name")));
    int i;
    for (i = 0; i < sk_CONF_VALUE_num(values); i++)
    {
        CONF_VALUE *value = sk_CONF_VALUE_value(values, i);
        if (!X509_NAME_add_entry_by_txt(name, value->name, MBSTRING_UTF8, (unsigned char *)value->value, -1, -1, 0))
            return 0;
    }
    return i > 0;
}

/*
 * A new RSA key of the req section's default_bits, encrypted with password into keyfile (else
 * PRIV_FILE), and its request, signed with sig_alg, into reqfile (else REQ_FILE). 1 on success.
 */
int newreq(const char16_t *configfile, const char16_t *keyfile, const char16_t *reqfile, const char16_t *password, const char16_t *sig_alg)
{
    char *config = path(configfile), *key = path(keyfile), *req = path(reqfile), *pass = utf8(password), *alg = utf8(sig_alg);
    CONF *conf = load_config(config);
    EVP_PKEY *pkey = NULL;
    X509_REQ *x = X509_REQ_new();
    const EVP_MD *md;
    int ok = 0;
    if (conf != NULL)
    {
        key = or_conf(key, conf, NULL, "PRIV_FILE");
        req = or_conf(req, conf, NULL, "REQ_FILE");
        md = digest(alg, conf, "req");
        pkey = md != NULL ? EVP_RSA_gen(conf_number(conf, "req", "default_bits", 2048)) : NULL;
        ok = pkey != NULL && X509_REQ_set_version(x, 0) && set_subject(conf, X509_REQ_get_subject_name(x))
             && X509_REQ_set_pubkey(x, pkey) && X509_REQ_sign(x, pkey, md)
             && write_key(key, pkey, pass) && write_pem(req, (i2d_of_void *)i2d_X509_REQ, PEM_STRING_X509_REQ, x);
        if (ok)
            LOG(LOG_MESG, "Wrote the key %s and the request %s", key, req);
        else
            LOG(LOG_ERROR, "Cannot create the request of %s", config);
    }
    X509_REQ_free(x);
    EVP_PKEY_free(pkey);
    NCONF_free(conf);
    free(config), free(key), free(req), free(pass), free(alg);
    return ok;
}

/* certfile with the key of keyfile (opened with keypass), and rootfile's certificate when given. */
static int pkcs12(const char16_t *certfile, const char16_t *keyfile, const char16_t *rootfile, const char16_t *outfile,
                  const char16_t *keypass, const char16_t *exportpass)
{
    char *certpath = path(certfile), *keypath = path(keyfile), *rootpath = path(rootfile), *out = path(outfile);
    char *kpass = utf8(keypass), *epass = utf8(exportpass);
    X509 *cert = read_cert(certpath), *root = rootpath != NULL ? read_cert(rootpath) : NULL;
    EVP_PKEY *key = read_key(keypath, kpass);
    STACK_OF(X509) *ca = sk_X509_new_null();
    PKCS12 *p12 = NULL;
    BIO *bio = NULL;
    int ok = 0;
    if (cert != NULL && key != NULL && (rootpath == NULL || (root != NULL && sk_X509_push(ca, root))))
    {
        root = NULL;
        p12 = PKCS12_create(epass, NULL, key, cert, ca, NID_pbe_WithSHA1And3_Key_TripleDES_CBC,
                            NID_pbe_WithSHA1And3_Key_TripleDES_CBC, PKCS12_DEFAULT_ITER, -1, 0);
        bio = p12 != NULL && PKCS12_set_mac(p12, epass, -1, NULL, 0, PKCS12_DEFAULT_ITER, EVP_sha1()) ? create_file(out) : NULL;
        ok = bio != NULL && i2d_PKCS12_bio(bio, p12);
    }
    if (ok)
        LOG(LOG_MESG, "Wrote %s", out);
    else
        LOG(LOG_ERROR, "Cannot write the PKCS#12 file %s", STR(out));
    BIO_free(bio);
    PKCS12_free(p12);
    sk_X509_pop_free(ca, X509_free);
    X509_free(root);
    X509_free(cert);
    EVP_PKEY_free(key);
    free(certpath), free(keypath), free(rootpath), free(out), free(kpass), free(epass);
    return ok;
}

/* The password opens the key and the PKCS#12 file. */
int pkcs12convert(const char16_t *certfile, const char16_t *keyfile, const char16_t *outfile, const char16_t *password)
{
    return pkcs12(certfile, keyfile, NULL, outfile, password, password);
}

/* passFile is the password of the key; password that of the PKCS#12 file. */
int pkcs12convertWithRootCert(const char16_t *certfile, const char16_t *keyfile, const char16_t *rootcertfile,
                              const char16_t *outfile, const char16_t *password, const char16_t *passFile)
{
    return pkcs12(certfile, keyfile, rootcertfile, outfile, passFile, password);
}

int pkcs12convert2(const char16_t *certfile, const char16_t *keyfile, const char16_t *outfile,
                   const char16_t *keyPassword, const char16_t *exportPassword)
{
    return pkcs12(certfile, keyfile, NULL, outfile, keyPassword, exportPassword);
}

/*
 * type is the configuration of a certificate: its key (PRIV_FILE) and certificate (CERT_FILE)
 * become readable by their owner only, and so do their folders. 1 on success.
 */
int SecureCertificate(const char16_t *type)
{
    static const char *names[] = { "PRIV_FILE", "CERT_FILE" };
    char *config = path(type);
    CONF *conf = load_config(config);
    int ok = conf != NULL, i;
    for (i = 0; ok && i < 2; i++)
    {
        char *file = conf_path(conf, NULL, names[i]);
        ok = file != NULL && chmod(file, 0600) == 0 && chmod(dirname(file), 0700) == 0;
        if (!ok)
            LOG(LOG_ERROR, "Cannot secure the %s of %s", names[i], config);
        free(file);
    }
    NCONF_free(conf);
    free(config);
    return ok;
}
